// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Xaml.Markup): the XAML loader behind
// Application.LoadComponent, ResourceDictionary.Source and DataTemplate.LoadContent. It reads the .xaml
// from the app's output folder (ms-appx:///path), creates the elements (WinRT types by name, using: types
// through the app's IXamlMetadataProvider), sets attributes, wires handlers and resolves markup extensions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Media.Imaging;

namespace Windows.UI.Xaml
{
    public partial class Application
    {
        static partial void LoadComponentCore(object component, Uri resourceLocator)
        {
            Markup.XamlLoader.Load(component, resourceLocator);
        }
    }

    public partial class FrameworkTemplate
    {
        /// <summary>The template's content element, the component whose XAML holds it (its handlers) and the resource scope.</summary>
        internal XElement Xaml;
        internal object Component;
        internal Markup.XamlLoader.Scope Scope;

        internal DependencyObject Build()
        {
            return Xaml != null ? Markup.XamlLoader.LoadTemplate(Xaml, Component, Scope) : null;
        }
    }

    public partial class DataTemplate
    {
        partial void LoadContentCore(ref DependencyObject result)
        {
            result = Build();
        }
    }
}

namespace Windows.UI.Xaml.Controls
{
    public sealed partial class ControlTemplate
    {
        partial void LoadContentCore(ref DependencyObject result)
        {
            result = Build();
        }
    }
}

namespace Windows.UI.Xaml.Markup
{
    public partial class XamlParseException : Exception
    {
        public XamlParseException(string message) : base(message) { }
        public XamlParseException(string message, Exception inner) : base(message, inner) { }
    }

    internal sealed class XamlLoader
    {
        private const string XNs = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string PresentationNs = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        /// <summary>A resource lookup chain: the dictionaries of the enclosing elements, innermost first.</summary>
        internal sealed class Scope
        {
            public Scope(ResourceDictionary dictionary, Scope parent) { Dictionary = dictionary; Parent = parent; }
            public readonly ResourceDictionary Dictionary;
            public readonly Scope Parent;
        }

        private static Dictionary<string, Type> _winrtTypes;
        private static readonly Dictionary<string, XElement> _files = new Dictionary<string, XElement>();

        private readonly object _component;
        private readonly Dictionary<string, object> _names = new Dictionary<string, object>();
        private readonly List<BindingExpression> _pendingElementBindings = new List<BindingExpression>();

        private XamlLoader(object component)
        {
            _component = component;
        }

        /// <summary>The file an ms-appx:/// URI names in the app's output folder.</summary>
        private static string PathOf(Uri uri)
        {
            string rel = Uri.UnescapeDataString(uri.IsAbsoluteUri ? uri.AbsolutePath : uri.OriginalString).TrimStart('/');
            return Path.Combine(AppContext.BaseDirectory, rel.Replace('/', Path.DirectorySeparatorChar));
        }

        public static void Load(object component, Uri uri)
        {
            string path = PathOf(uri);
            XElement root;
            lock (_files)
            {
                if (!_files.TryGetValue(path, out root))
                {
                    if (!File.Exists(path)) throw new XamlParseException("XAML file not found: " + uri + " (" + path + ")");
                    _files[path] = root = XDocument.Load(path).Root;
                }
            }
            var loader = new XamlLoader(component);
            loader.Fill(component, root, null, null);
            loader.Finish(component as FrameworkElement);
        }

        /// <summary>Builds a template's content: its own name scope, handlers on the component that holds the template.</summary>
        internal static DependencyObject LoadTemplate(XElement xaml, object component, Scope scope)
        {
            var loader = new XamlLoader(component);
            var root = loader.Create(xaml, scope, null);
            loader.Finish(root as FrameworkElement);
            return root as DependencyObject;
        }

        /// <summary>Registers the x:Names with the name scope's root (FindName) and runs the ElementName bindings.</summary>
        private void Finish(FrameworkElement scopeRoot)
        {
            if (scopeRoot != null)
                foreach (var n in _names) scopeRoot.RegisterName(n.Key, n.Value);
            foreach (var b in _pendingElementBindings) b.Refresh();
            _pendingElementBindings.Clear();
        }

        #region elements

        /// <summary>Creates the object an element stands for and fills it.</summary>
        internal object Create(XElement e, Scope scope, FrameworkElement owner)
        {
            string ns = e.Name.NamespaceName;
            object obj;
            Type type = ResolveType(e.Name);
            if (type == null) throw new XamlParseException("Unknown XAML type " + e.Name);
            if (type == typeof(DataTemplate) || type == typeof(Controls.ControlTemplate) || type == typeof(Controls.ItemsPanelTemplate))
            {
                var template = (FrameworkTemplate)Activator.CreateInstance(type);
                template.Xaml = e.Elements().FirstOrDefault(c => !c.Name.LocalName.Contains('.'));
                template.Component = _component;
                template.Scope = scope;
                RegisterName(e, template);
                return template;
            }
            var provider = Application.Current as IXamlMetadataProvider;
            var xamlType = ns.StartsWith("using:") && provider != null ? provider.GetXamlType(type.FullName) : null;
            if (xamlType != null && !xamlType.IsConstructible) xamlType = null;
            try
            {
                obj = xamlType != null ? xamlType.ActivateInstance() : Activator.CreateInstance(type);
            }
            catch (TargetInvocationException ex)
            {
                throw new XamlParseException("Creating " + e.Name + " failed: " + ex.InnerException.Message, ex.InnerException);
            }
            var sb = obj as Storyboard;
            if (sb != null) sb.NameScope = _component as FrameworkElement;
            Fill(obj, e, scope, owner);
            return obj;
        }

        /// <summary>Sets the element's attributes and children on <paramref name="obj"/>; <paramref name="owner"/> is the
        /// nearest enclosing element (its DataContext serves bindings of objects outside the element tree).</summary>
        private void Fill(object obj, XElement e, Scope scope, FrameworkElement owner)
        {
            var childOwner = obj as FrameworkElement ?? owner;
            var ownDict = obj as ResourceDictionary;
            // Resources first, so the element's own attributes and children can refer to them.
            foreach (var pe in e.Elements().Where(c => c.Name.LocalName.EndsWith(".Resources")))
            {
                var dict = GetProperty(obj, "Resources") as ResourceDictionary;
                if (dict == null) throw new XamlParseException(obj.GetType().Name + " has no Resources");
                FillDictionary(dict, pe, scope, childOwner);
                scope = new Scope(dict, scope);
            }
            if (ownDict != null) scope = new Scope(ownDict, scope);

            foreach (var a in e.Attributes())
            {
                if (a.IsNamespaceDeclaration) continue;
                string ns = a.Name.NamespaceName, name = a.Name.LocalName;
                if (ns == XNs)
                {
                    if (name == "Name") RegisterName(e, obj);
                    continue;
                }
                // Attributes in any other namespace are skipped silently, unlike WinRT XAML, which
                // accepts designer prefixes only when they are listed in mc:Ignorable.
                if (ns != "" && ns != e.Name.NamespaceName) continue;   // d:, mc: and other designer attributes
                if (obj is Setter && name == "Property")
                {
                    ((Setter)obj).PropertyName = a.Value;
                    continue;
                }
                if (ownDict != null && name == "Source")
                {
                    ownDict.Source = ResolveUri(a.Value);
                    continue;
                }
                SetMember(obj, e, name, a.Value, scope, owner);
            }

            var content = new List<object>();
            foreach (var c in e.Nodes())
            {
                var ce = c as XElement;
                if (ce == null)
                {
                    var text = c as XText;
                    if (text != null && text.Value.Trim().Length > 0) content.Add(text.Value.Trim());
                    continue;
                }
                string local = ce.Name.LocalName;
                if (local.Contains('.'))
                {
                    if (!local.EndsWith(".Resources")) SetPropertyElement(obj, ce, local.Substring(local.LastIndexOf('.') + 1), scope, childOwner);
                    continue;
                }
                if (ownDict != null) AddResource(ownDict, ce, scope, childOwner);
                else content.Add(Create(ce, scope, childOwner));
            }
            if (content.Count > 0) SetContent(obj, content);
        }

        private void FillDictionary(ResourceDictionary dict, XElement propertyElement, Scope scope, FrameworkElement owner)
        {
            var children = propertyElement.Elements().ToList();
            if (children.Count == 1 && children[0].Name.LocalName == "ResourceDictionary" && children[0].Attribute(XName.Get("Key", XNs)) == null)
            {
                Fill(dict, children[0], scope, owner);
                return;
            }
            var inner = new Scope(dict, scope);
            foreach (var c in children) AddResource(dict, c, inner, owner);
        }

        private void AddResource(ResourceDictionary dict, XElement e, Scope scope, FrameworkElement owner)
        {
            string local = e.Name.LocalName;
            if (local == "ResourceDictionary.MergedDictionaries")
            {
                foreach (var c in e.Elements()) dict.MergedDictionaries.Add((ResourceDictionary)Create(c, scope, owner));
                return;
            }
            object item = Create(e, scope, owner);
            var key = (string)e.Attribute(XName.Get("Key", XNs)) ?? (string)e.Attribute(XName.Get("Name", XNs));
            object k = key;
            if (k == null && item is Style) k = ((Style)item).TargetType;
            if (k == null) throw new XamlParseException("Resource without x:Key: " + e.Name);
            dict[k] = item;
        }

        private void RegisterName(XElement e, object obj)
        {
            string name = (string)e.Attribute(XName.Get("Name", XNs));
            if (name == null) return;
            _names[name] = obj;
            var p = obj.GetType().GetProperty("Name", typeof(string));
            if (p != null && p.CanWrite) p.SetValue(obj, name);
        }

        #endregion

        #region members

        /// <summary>The most derived public instance property of that name (a 'new' property hides the base one).</summary>
        internal static PropertyInfo FindProperty(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                var p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null) return p;
            }
            return null;
        }

        private static object GetProperty(object obj, string name)
        {
            var p = FindProperty(obj.GetType(), name);
            return p != null ? p.GetValue(obj) : null;
        }

        private void SetMember(object obj, XElement e, string name, string value, Scope scope, FrameworkElement owner)
        {
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                SetAttached(obj, e, name.Substring(0, dot), name.Substring(dot + 1), value, scope, owner);
                return;
            }
            var evt = obj.GetType().GetEvent(name);
            if (evt != null)
            {
                WireEvent(obj, evt, value);
                return;
            }
            var prop = FindProperty(obj.GetType(), name);
            if (prop == null) throw new XamlParseException(obj.GetType().Name + " has no member " + name);
            object v = Value(value, prop.PropertyType, scope);
            var binding = v as Binding;
            if (binding != null && prop.PropertyType != typeof(BindingBase) && prop.PropertyType != typeof(Binding))
            {
                Bind(obj, prop, null, binding, owner);
                return;
            }
            if (!prop.CanWrite) throw new XamlParseException(obj.GetType().Name + "." + name + " is read-only");
            prop.SetValue(obj, v);
        }

        /// <summary>Owner.Name="value": calls the owner type's static SetName (Grid.Row, Canvas.ZIndex, Storyboard.TargetName…).</summary>
        private void SetAttached(object obj, XElement e, string ownerName, string name, string value, Scope scope, FrameworkElement owner)
        {
            var ownerType = ResolveType(XName.Get(ownerName, e.Name.NamespaceName));
            var setter = ownerType == null ? null : ownerType.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == "Set" + name && m.GetParameters().Length == 2 && m.GetParameters()[0].ParameterType.IsInstanceOfType(obj));
            if (setter == null) return;   // an attached property the stand-in does not model (layout only)
            var dp = ownerType.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static);
            object v = Value(value, setter.GetParameters()[1].ParameterType, scope);
            if (v is Binding && dp != null)
            {
                Bind(obj, null, (DependencyProperty)dp.GetValue(null), (Binding)v, owner);
                return;
            }
            setter.Invoke(null, new[] { obj, v });
        }

        /// <summary>Event="Handler": the component's method of that name (any access level).</summary>
        private void WireEvent(object obj, EventInfo evt, string handlerName)
        {
            MethodInfo method = null;
            for (Type t = _component.GetType(); t != null && method == null; t = t.BaseType)
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == handlerName && Delegate.CreateDelegate(evt.EventHandlerType, m.IsStatic ? null : _component, m, false) != null);
            if (method == null) throw new XamlParseException(_component.GetType().FullName + " has no handler " + handlerName + " for " + evt.Name);
            evt.AddEventHandler(obj, Delegate.CreateDelegate(evt.EventHandlerType, method.IsStatic ? null : _component, method));
        }

        /// <summary>&lt;Type.Property&gt; child: a collection property gets the children added, another is set.</summary>
        private void SetPropertyElement(object obj, XElement pe, string name, Scope scope, FrameworkElement owner)
        {
            var prop = FindProperty(obj.GetType(), name);
            var items = pe.Elements().Select(c => Create(c, scope, owner)).ToList();
            if (prop == null) throw new XamlParseException(obj.GetType().Name + " has no property " + name);
            object current = prop.GetValue(obj);
            if (current != null && IsCollection(current) && !(items.Count == 1 && prop.PropertyType.IsInstanceOfType(items[0])))
            {
                foreach (var i in items) AddTo(current, i);
                return;
            }
            if (items.Count == 1 && prop.CanWrite) prop.SetValue(obj, Coerce(items[0], prop.PropertyType));
            else if (items.Count > 0) throw new XamlParseException(obj.GetType().Name + "." + name + " takes one element");
        }

        private static readonly string[] ContentNames = { "Children", "Content", "Items", "Child", "KeyFrames", "Setters", "States", "Storyboard" };

        private static void SetContent(object obj, List<object> content)
        {
            string name = null;
            for (Type t = obj.GetType(); t != null && name == null; t = t.BaseType)
            {
                var attr = t.GetCustomAttribute<ContentPropertyAttribute>(false);
                if (attr != null) name = attr.Name;
            }
            // If neither the type nor its bases carry a ContentProperty attribute, the first
            // ContentNames property the type has takes the content; WinRT XAML makes no such guess
            // and uses only the attribute's property.
            var prop = name != null ? FindProperty(obj.GetType(), name) : ContentNames.Select(n => FindProperty(obj.GetType(), n)).FirstOrDefault(p => p != null);
            if (prop == null) throw new XamlParseException(obj.GetType().Name + " takes no content");
            object current = prop.GetValue(obj);
            if (current != null && IsCollection(current))
            {
                foreach (var c in content) AddTo(current, c);
                return;
            }
            if (content.Count != 1) throw new XamlParseException(obj.GetType().Name + "." + prop.Name + " takes one element");
            prop.SetValue(obj, Coerce(content[0], prop.PropertyType));
        }

        private static bool IsCollection(object o)
        {
            return !(o is string) && (o is IList || o.GetType().GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICollection<>)));
        }

        private static void AddTo(object collection, object item)
        {
            var list = collection as IList;
            if (list != null && !list.IsFixedSize)
            {
                list.Add(item);
                return;
            }
            var add = collection.GetType().GetMethods().FirstOrDefault(m => m.Name == "Add" && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(item));
            if (add == null) throw new XamlParseException("Cannot add " + item + " to " + collection.GetType().Name);
            add.Invoke(collection, new[] { item });
        }

        #endregion

        #region values

        /// <summary>An attribute value: a markup extension or a literal converted to the property's type.</summary>
        private object Value(string text, Type type, Scope scope)
        {
            if (text.StartsWith("{}")) return ConvertString(text.Substring(2), type);
            if (!text.StartsWith("{")) return ConvertString(text, type);
            string inner = text.Substring(1, text.LastIndexOf('}') - 1).Trim();
            int sp = inner.IndexOfAny(new[] { ' ', ',' });
            string ext = sp < 0 ? inner : inner.Substring(0, sp), args = sp < 0 ? "" : inner.Substring(sp + 1).Trim();
            switch (ext)
            {
                case "StaticResource":
                    return Coerce(FindResource(args, scope, true), type);
                case "ThemeResource":
                    return Coerce(FindResource(args, scope, false), type);
                case "x:Null":
                    return null;
                case "Binding":
                    return ParseBinding(args, scope);
            }
            // {TemplateBinding}, which WinRT XAML accepts in control templates, reaches this line
            // in this stub and fails as unknown.
            throw new XamlParseException("Unknown markup extension " + text);
        }

        private Binding ParseBinding(string args, Scope scope)
        {
            var b = new Binding();
            foreach (var part in SplitArgs(args))
            {
                int eq = part.IndexOf('=');
                if (eq < 0 || part.IndexOf('{') >= 0 && part.IndexOf('{') < eq)
                {
                    b.Path = new PropertyPath(part);
                    continue;
                }
                string key = part.Substring(0, eq).Trim(), v = part.Substring(eq + 1).Trim();
                switch (key)
                {
                    case "Path": b.Path = new PropertyPath(v); break;
                    case "Mode": b.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), v); break;
                    case "Source": b.Source = Value(v, typeof(object), scope); break;
                    case "ElementName": b.ElementName = v; break;
                    case "Converter": b.Converter = (IValueConverter)Value(v, typeof(IValueConverter), scope); break;
                    case "ConverterParameter": b.ConverterParameter = Value(v, typeof(object), scope); break;
                    case "ConverterLanguage": b.ConverterLanguage = v; break;
                    case "FallbackValue": b.FallbackValue = Value(v, typeof(object), scope); break;
                    case "TargetNullValue": b.TargetNullValue = Value(v, typeof(object), scope); break;
                    case "UpdateSourceTrigger": b.UpdateSourceTrigger = (UpdateSourceTrigger)Enum.Parse(typeof(UpdateSourceTrigger), v); break;
                    // RelativeSource, a property of WinRT's Binding, lands here in this stub and
                    // fails as unknown.
                    default: throw new XamlParseException("Unknown Binding property " + key);
                }
            }
            return b;
        }

        /// <summary>Splits "A, B={X Y, Z}" at the top-level commas.</summary>
        private static IEnumerable<string> SplitArgs(string args)
        {
            int depth = 0, start = 0;
            for (int i = 0; i <= args.Length; i++)
            {
                if (i == args.Length || args[i] == ',' && depth == 0)
                {
                    string part = args.Substring(start, i - start).Trim();
                    if (part.Length > 0) yield return part;
                    start = i + 1;
                }
                else if (args[i] == '{') depth++;
                else if (args[i] == '}') depth--;
            }
        }

        /// <summary>{StaticResource}/{ThemeResource}: enclosing elements, then the app's resources, then the
        /// platform's theme resources; an unknown key is an error for StaticResource and null for ThemeResource.</summary>
        private static object FindResource(string key, Scope scope, bool required)
        {
            object v;
            for (var s = scope; s != null; s = s.Parent)
                if (s.Dictionary.TryGetValue(key, out v)) return v;
            var app = Application.Current;
            if (app != null && app.Resources.TryGetValue(key, out v)) return v;
            // The text styles found here are empty Styles with no setters, unlike the platform's
            // theme styles, which set fonts and sizes.
            if (ThemeResources.TryGetValue(key, out v)) return v;
            if (required) throw new XamlParseException("Cannot find a resource with the name " + key);
            return null;
        }

        /// <summary>The platform's theme resources that the app's XAML names.</summary>
        private static readonly Dictionary<string, object> ThemeResources = new Dictionary<string, object>
        {
            { "HeaderTextBlockStyle", new Style(typeof(TextBlock)) },
            { "SubheaderTextBlockStyle", new Style(typeof(TextBlock)) },
            { "TitleTextBlockStyle", new Style(typeof(TextBlock)) },
            { "BodyTextBlockStyle", new Style(typeof(TextBlock)) },
            { "ApplicationPageBackgroundThemeBrush", new SolidColorBrush(Colors.Black) },
        };

        private static Uri ResolveUri(string s)
        {
            var uri = new Uri(s, UriKind.RelativeOrAbsolute);
            return uri.IsAbsoluteUri ? uri : new Uri(new Uri("ms-appx:///"), s);
        }

        /// <summary>Converts a literal attribute value to <paramref name="type"/> (the XAML type converters).</summary>
        internal static object ConvertString(string s, Type type)
        {
            var nullable = Nullable.GetUnderlyingType(type);
            if (nullable != null) type = nullable;
            if (type == typeof(string) || type == typeof(object)) return s;
            if (type.IsEnum) return Enum.Parse(type, s.Replace('|', ','), true);
            if (type == typeof(double)) return s == "Auto" ? double.NaN : double.Parse(s, CultureInfo.InvariantCulture);
            if (type == typeof(bool)) return bool.Parse(s);
            if (type.IsPrimitive) return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
            if (type == typeof(KeyTime)) return KeyTime.FromTimeSpan(TimeSpan.Parse(s, CultureInfo.InvariantCulture));
            if (type == typeof(Uri)) return ResolveUri(s);
            if (type == typeof(Type)) return ResolveType(XName.Get(s, PresentationNs));
            if (type == typeof(Thickness))
            {
                var n = s.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1], n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
            }
            if (type == typeof(GridLength))
            {
                if (s == "Auto") return GridLength.Auto;
                if (s.EndsWith("*")) return new GridLength(s == "*" ? 1 : double.Parse(s.TrimEnd('*'), CultureInfo.InvariantCulture), GridUnitType.Star);
                return new GridLength(double.Parse(s, CultureInfo.InvariantCulture));
            }
            if (type.IsAssignableFrom(typeof(SolidColorBrush))) return new SolidColorBrush(ParseColor(s));
            if (type.IsAssignableFrom(typeof(BitmapImage))) return new BitmapImage(ResolveUri(s));
            if (type.IsAssignableFrom(typeof(SymbolIcon))) return new SymbolIcon((Symbol)Enum.Parse(typeof(Symbol), s));
            if (type == typeof(Windows.UI.Xaml.Input.InputScope))
            {
                var scope = new Windows.UI.Xaml.Input.InputScope();
                scope.Names.Add(new Windows.UI.Xaml.Input.InputScopeName((Windows.UI.Xaml.Input.InputScopeNameValue)Enum.Parse(typeof(Windows.UI.Xaml.Input.InputScopeNameValue), s)));
                return scope;
            }
            throw new XamlParseException("Cannot convert \"" + s + "\" to " + type.Name);
        }

        private static Color ParseColor(string s)
        {
            if (!s.StartsWith("#"))
            {
                var named = typeof(Colors).GetProperty(s, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
                if (named == null) throw new XamlParseException("Unknown color " + s);
                return (Color)named.GetValue(null);
            }
            string h = s.Substring(1);
            if (h.Length == 6) h = "FF" + h;
            uint v = uint.Parse(h, NumberStyles.HexNumber);
            return Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
        }

        /// <summary>A created element or resource given to a property: a value-typed property takes its value form.</summary>
        internal static object Coerce(object v, Type type)
        {
            if (v == null || type.IsInstanceOfType(v)) return v;
            if (v is string) return ConvertString((string)v, type);
            if (type == typeof(string)) return v.ToString();
            var nullable = Nullable.GetUnderlyingType(type) ?? type;
            if (nullable.IsEnum && v is IConvertible) return Enum.ToObject(nullable, v);
            if (v is IConvertible && nullable.IsPrimitive) return Convert.ChangeType(v, nullable, CultureInfo.InvariantCulture);
            if (v is Uri && type.IsAssignableFrom(typeof(BitmapImage))) return new BitmapImage((Uri)v);
            return v;
        }

        #endregion

        #region types

        /// <summary>A XAML type name: the default namespace searches the WinRT Windows.UI.Xaml.* types,
        /// using:NS names the type NS.Name (looked up in the loaded assemblies).</summary>
        internal static Type ResolveType(XName name)
        {
            string ns = name.NamespaceName, local = name.LocalName;
            if (ns.StartsWith("using:"))
            {
                string full = ns.Substring(6) + "." + local;
                var provider = Application.Current as IXamlMetadataProvider;
                var xt = provider != null ? provider.GetXamlType(full) : null;
                if (xt != null && xt.UnderlyingType != null) return xt.UnderlyingType;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    var t = asm.GetType(full);
                    if (t != null) return t;
                }
                return null;
            }
            if (ns != PresentationNs) return null;
            if (_winrtTypes == null)
            {
                var map = new Dictionary<string, Type>();
                foreach (var t in typeof(Application).Assembly.GetExportedTypes()
                    .Where(t => t.Namespace != null && t.Namespace.StartsWith("Windows.UI.Xaml") && !t.IsNested)
                    .OrderBy(t => t.Namespace == "Windows.UI.Xaml.Controls" ? 0 : t.Namespace == "Windows.UI.Xaml" ? 1 : 2))
                    if (!map.ContainsKey(t.Name)) map[t.Name] = t;
                _winrtTypes = map;
            }
            Type found;
            return _winrtTypes.TryGetValue(local, out found) ? found : null;
        }

        #endregion

        #region bindings

        /// <summary>Binds obj.prop (or the dependency property dp) to the binding; ElementName bindings wait for the end of the load.</summary>
        private void Bind(object obj, PropertyInfo prop, DependencyProperty dp, Binding binding, FrameworkElement owner)
        {
            var expression = new BindingExpression(obj, prop, dp, binding, owner, _names);
            if (binding.ElementName != null) _pendingElementBindings.Add(expression);
            else expression.Refresh();
        }

        #endregion
    }
}
