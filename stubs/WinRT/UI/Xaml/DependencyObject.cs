// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Xaml): dependency properties with real storage,
// the element base classes with their logical tree, DataContext inheritance and FindName. No layout, no drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Core;

namespace Windows.UI.Xaml
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public partial class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue) : this(defaultValue, null) { }
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            PropertyChangedCallback = propertyChangedCallback;
        }
        public object DefaultValue { get; private set; }
        public PropertyChangedCallback PropertyChangedCallback { get; private set; }
    }

    public sealed partial class DependencyProperty
    {
        private static readonly List<DependencyProperty> _all = new List<DependencyProperty>();
        private DependencyProperty() { }

        public static object UnsetValue { get; } = new object();
        public string Name { get; private set; }
        public Type PropertyType { get; private set; }
        public Type OwnerType { get; private set; }
        public bool IsAttached { get; private set; }
        internal PropertyMetadata Metadata { get; private set; }

        public PropertyMetadata GetMetadata(Type forType) { return Metadata; }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            return Add(name, propertyType, ownerType, typeMetadata, false);
        }

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            return Add(name, propertyType, ownerType, defaultMetadata, true);
        }

        private static DependencyProperty Add(string name, Type propertyType, Type ownerType, PropertyMetadata metadata, bool attached)
        {
            object def = metadata != null ? metadata.DefaultValue : null;
            if (def == null && propertyType.IsValueType) def = Activator.CreateInstance(propertyType);
            var dp = new DependencyProperty
            {
                Name = name, PropertyType = propertyType, OwnerType = ownerType, IsAttached = attached,
                Metadata = new PropertyMetadata(def, metadata != null ? metadata.PropertyChangedCallback : null),
            };
            lock (_all) _all.Add(dp);
            return dp;
        }

        /// <summary>Finds a registered property by owner type (or a base of it) and name, e.g. for XAML attributes.</summary>
        public static DependencyProperty Find(Type ownerType, string name)
        {
            lock (_all)
                for (Type t = ownerType; t != null; t = t.BaseType)
                    foreach (var dp in _all) if (dp.OwnerType == t && dp.Name == name) return dp;
            return null;
        }

        public override string ToString() { return OwnerType.Name + "." + Name; }
    }

    public sealed partial class DependencyPropertyChangedEventArgs
    {
        public DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
        {
            Property = property; OldValue = oldValue; NewValue = newValue;
        }
        public DependencyProperty Property { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public partial class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> _values = new Dictionary<DependencyProperty, object>();

        /// <summary>
        /// Every object here returns the one shared CoreDispatcher.Instance, whichever thread
        /// created it; in WinRT this is the dispatcher of the thread that created the object.
        /// </summary>
        public CoreDispatcher Dispatcher { get { return CoreDispatcher.Instance; } }

        /// <summary>Raised after any dependency property of this object changed (used by bindings).</summary>
        public event EventHandler<DependencyPropertyChangedEventArgs> ValueChanged;

        public object GetValue(DependencyProperty dp)
        {
            object v;
            return _values.TryGetValue(dp, out v) ? v : dp.Metadata.DefaultValue;
        }

        public object ReadLocalValue(DependencyProperty dp)
        {
            object v;
            return _values.TryGetValue(dp, out v) ? v : DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// There is no thread check: in WinRT, setting a property from a thread other than the
        /// object's own throws, while this stub stores the value from any thread.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value)
        {
            object old = GetValue(dp);
            if (value != null && dp.PropertyType.IsEnum && !(value.GetType().IsEnum)) value = Enum.ToObject(dp.PropertyType, value);
            else if (value != null && dp.PropertyType != value.GetType() && value is IConvertible && dp.PropertyType.IsPrimitive)
                value = Convert.ChangeType(value, dp.PropertyType, global::System.Globalization.CultureInfo.InvariantCulture);
            _values[dp] = value;
            if (Equals(old, value)) return;
            var args = new DependencyPropertyChangedEventArgs(dp, old, value);
            if (dp.Metadata.PropertyChangedCallback != null) dp.Metadata.PropertyChangedCallback(this, args);
            var h = ValueChanged;
            if (h != null) h(this, args);
        }

        public void ClearValue(DependencyProperty dp)
        {
            if (_values.ContainsKey(dp)) { object old = GetValue(dp); _values.Remove(dp); if (!Equals(old, GetValue(dp))) SetValue(dp, GetValue(dp)); _values.Remove(dp); }
        }

        /// <summary>The logical children (Panel.Children, Content, Child, item containers…), for the tree walks.</summary>
        internal virtual IEnumerable<DependencyObject> LogicalChildren { get { return Enumerable.Empty<DependencyObject>(); } }

        /// <summary>Logical children, public for the host's screen dump and the XAML loader.</summary>
        public IEnumerable<DependencyObject> GetLogicalChildren() { return LogicalChildren; }
    }
}
