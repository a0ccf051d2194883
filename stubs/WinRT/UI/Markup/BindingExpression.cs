// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Xaml.Data): the binding engine. A {Binding} reads its
// path from Source, ElementName or the (inherited) DataContext, follows INotifyPropertyChanged on each step,
// applies the converter and, for TwoWay, writes the target's changes back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Windows.UI.Xaml.Data;

namespace Windows.UI.Xaml.Data
{
    public partial class BindingBase
    {
        static partial void ApplyCore(FrameworkElement target, DependencyProperty dp, BindingBase binding)
        {
            var b = binding as Binding;
            if (b != null) new Markup.BindingExpression(target, null, dp, b, null, null).Refresh();
        }
    }
}

namespace Windows.UI.Xaml.Markup
{
    internal sealed class BindingExpression
    {
        private readonly object _target;
        private readonly PropertyInfo _prop;
        private readonly DependencyProperty _dp;
        private readonly Binding _binding;
        private readonly FrameworkElement _owner;
        private readonly Dictionary<string, object> _names;
        private readonly string[] _steps;
        private readonly List<Action> _unsubscribe = new List<Action>();
        private object _leaf;
        private PropertyInfo _leafProp;
        private bool _busy;

        public BindingExpression(object target, PropertyInfo prop, DependencyProperty dp, Binding binding, FrameworkElement owner, Dictionary<string, object> names)
        {
            _target = target;
            _prop = prop ?? XamlLoader.FindProperty(target.GetType(), dp.Name);
            _dp = dp;
            _binding = binding;
            _owner = owner;
            _names = names;
            string path = binding.Path != null ? binding.Path.Path : "";
            _steps = path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            string name = _prop != null ? _prop.Name : dp.Name;
            if (binding.Source == null && binding.ElementName == null)
            {
                var fe = target as FrameworkElement;
                if (fe != null) fe.DataContextChanged += (s, e) => Refresh();
                if (owner != null && owner != fe) owner.DataContextChanged += (s, e) => Refresh();
            }
            if (binding.Mode == BindingMode.TwoWay)
            {
                var ui = target as UIElement;
                // UpdateSourceTrigger is never read, so every change of the bound target property
                // is written back at once, unlike WinRT, where TextBox.Text by default updates its
                // source only when the box loses focus.
                if (ui != null) ui.PropertyChanged += (s, n) => { if (n == name) UpdateSource(); };
                var d = target as DependencyObject;
                if (d != null) d.ValueChanged += (s, e) => { if (e.Property.Name == name) UpdateSource(); };
            }
        }

        private Type TargetType { get { return _prop != null ? _prop.PropertyType : _dp.PropertyType; } }

        private object ResolveSource()
        {
            if (_binding.Source != null) return _binding.Source;
            if (_binding.ElementName != null) return _names != null && _names.ContainsKey(_binding.ElementName) ? _names[_binding.ElementName] : null;
            var fe = _target as FrameworkElement;
            if (fe != null && (_prop != null ? _prop.Name : _dp.Name) == "DataContext")
                fe = fe.Parent as FrameworkElement;   // a bound DataContext reads the parent's
            object dc = fe != null ? fe.DataContext : null;
            return dc ?? (_owner != null ? _owner.DataContext : null);
        }

        /// <summary>Reads the path again (re-subscribing each step) and sets the target.</summary>
        public void Refresh()
        {
            if (_busy) return;
            _busy = true;
            try
            {
                foreach (var u in _unsubscribe) u();
                _unsubscribe.Clear();
                _leaf = null;
                _leafProp = null;
                object v = ResolveSource();
                bool resolved = v != null;
                for (int i = 0; i < _steps.Length && v != null; i++)
                {
                    // Each step is followed for changes in every Mode, OneTime included, unlike
                    // WinRT, where a OneTime binding sets the target once and does not listen for
                    // changes.
                    Listen(v, _steps[i]);
                    var p = XamlLoader.FindProperty(v.GetType(), _steps[i]);
                    if (p == null)
                    {
                        resolved = false;
                        break;
                    }
                    _leaf = v;
                    _leafProp = p;
                    v = p.GetValue(v);
                }
                if (!resolved)
                {
                    if (_binding.FallbackValue != null) SetTarget(_binding.FallbackValue);
                    return;
                }
                if (_binding.Converter != null) v = _binding.Converter.Convert(v, TargetType, _binding.ConverterParameter, _binding.ConverterLanguage);
                if (v == null && _binding.TargetNullValue != null) v = _binding.TargetNullValue;
                SetTarget(v);
            }
            finally
            {
                _busy = false;
            }
        }

        private void Listen(object source, string name)
        {
            var npc = source as INotifyPropertyChanged;
            if (npc == null) return;
            PropertyChangedEventHandler h = (s, e) => { if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name) Refresh(); };
            npc.PropertyChanged += h;
            _unsubscribe.Add(() => npc.PropertyChanged -= h);
        }

        private void SetTarget(object v)
        {
            Type type = TargetType;
            try
            {
                v = XamlLoader.Coerce(v, type);
            }
            catch (Exception)
            {
                return;   // a value the target cannot take leaves it as it is, as a failed binding does
            }
            if (v == null && type.IsValueType) v = Activator.CreateInstance(type);
            if (v != null && !type.IsInstanceOfType(v) && !(Nullable.GetUnderlyingType(type) ?? type).IsInstanceOfType(v)) return;
            if (_prop != null && _prop.CanWrite) _prop.SetValue(_target, v);
            else if (_dp != null) ((DependencyObject)_target).SetValue(_dp, v);
        }

        /// <summary>TwoWay: the target changed, write it to the last step of the path.</summary>
        private void UpdateSource()
        {
            if (_busy || _leafProp == null || !_leafProp.CanWrite) return;
            _busy = true;
            try
            {
                object v = _prop != null ? _prop.GetValue(_target) : ((DependencyObject)_target).GetValue(_dp);
                if (_binding.Converter != null) v = _binding.Converter.ConvertBack(v, _leafProp.PropertyType, _binding.ConverterParameter, _binding.ConverterLanguage);
                _leafProp.SetValue(_leaf, XamlLoader.Coerce(v, _leafProp.PropertyType));
            }
            finally
            {
                _busy = false;
            }
        }
    }
}
