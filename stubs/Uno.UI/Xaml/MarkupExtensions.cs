// Stand-in for Uno.UI (UWP API), which no registry here serves: the XAML markup extensions ({Binding}, {x:Bind},
// {StaticResource}, {ThemeResource}, {TemplateBinding}) and event wiring used by the run-time loader. Not the real framework.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Portable.Xaml;
using Portable.Xaml.Markup;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;

namespace Uno.UI.Xaml.Markup
{
    public class BindingExtension : MarkupExtension
    {
        object _source;
        bool _hasSource;
        public BindingExtension() { }
        public BindingExtension(string path) { Path = path; }
        public string Path { get; set; }
        public BindingMode Mode { get; set; } = BindingMode.OneWay;
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public string ElementName { get; set; }
        public object Source { get => _source; set { _source = value; _hasSource = true; } }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var path = Path ?? "";
            // Like UWP, a binding to a CollectionViewSource reads its View.
            if (_source is CollectionViewSource && path == "") path = nameof(CollectionViewSource.View);
            var b = new Binding { Path = new PropertyPath(path), Mode = Mode, Converter = Converter, ConverterParameter = ConverterParameter, ElementName = ElementName };
            if (_hasSource) b.Source = _source;
            var t = XamlTarget.From(serviceProvider);
            if (t.Object is DependencyObject d && t.Property != null)
            {
                d.SetBindingCore(t.Property, b);
                return XamlFileLoader.NoValue(t.Type);
            }
            return b;
        }
    }

    /// <summary>x:Bind: source is the XAML root (in a template, the data item); OneTime by default; evaluated on Loading.</summary>
    public class BindExtension : MarkupExtension
    {
        public BindExtension() { }
        public BindExtension(string path) { Path = path; }
        public string Path { get; set; }
        public BindingMode Mode { get; set; } = BindingMode.OneTime;
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var ctx = XamlLoadContext.Current;
            var t = XamlTarget.From(serviceProvider);
            var path = Path ?? "";
            if (t.Event != null)
            {
                // Hooked on the first Loading, in XAML order with the other x:Binds, so setting a range first raises nothing.
                var handler = XamlEvents.ForXBind(t.Event.EventHandlerType, ctx, path);
                var (ev, target, hooked) = (t.Event, t.Object, false);
                ctx.OnLoading(() => { if (!hooked) { hooked = true; ev.AddEventHandler(target, handler); } });
                return XamlFileLoader.NoValue(null);
            }
            if (t.Object is DependencyObject d && t.Property != null)
            {
                var b = new Binding { IsXBind = true, Path = new PropertyPath(path), Mode = Mode, Converter = Converter, ConverterParameter = ConverterParameter };
                if (!ctx.IsTemplate) b.Source = ctx.XamlRoot;
                d.SetBindingCore(t.Property, b);
                var dp = t.Property;
                ctx.OnLoading(() => d.GetBindingExpression(dp)?.Refresh());
                return XamlFileLoader.NoValue(t.Type);
            }
            // A plain CLR property: evaluated once per Loading.
            ctx.OnLoading(() =>
            {
                // A member not found on the source's run-time type, or a null partway along the
                // path, leaves the property unchanged. UWP's compiled x:Bind instead checks the
                // path against declared types when the XAML is compiled.
                if (!XBindPath.TryGet(ctx.XBindSource, path, out var v)) return;
                if (Converter != null) v = Converter.Convert(v, t.Type, ConverterParameter, "");
                t.Set(v);
            });
            return XamlFileLoader.NoValue(t.Type);
        }
    }

    public class StaticResourceExtension : MarkupExtension
    {
        public StaticResourceExtension() { }
        public StaticResourceExtension(object resourceKey) { ResourceKey = resourceKey; }
        public object ResourceKey { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var ctx = XamlLoadContext.Current;
            var t = XamlTarget.From(serviceProvider);
            var key = ResourceKey;
            bool found = ctx != null ? ctx.TryFindResource(key, out var value) : ResourceLookup.TryFind(t.Object as DependencyObject, key, out value);
            if (found)
            {
                if (t.Property == null) return XamlValue.TryConvert(value, t.Type, out var c) ? c : value;
                t.Set(value);
                return XamlFileLoader.NoValue(t.Type);
            }
            // Not known yet: looked up again from the nearest element once it is in the tree.
            if (ctx?.NearestElement() is { } anchor && t.Type != null)
                ctx.OnLoading(() => { if (ResourceLookup.TryFind(anchor, key, out var v)) t.Set(v); });
            // A key that is found neither now nor at Loading leaves the property unset without any
            // error. UWP fails the XAML load when a StaticResource key is missing.
            return XamlFileLoader.NoValue(t.Type);
        }
    }

    /// <summary>Resolved like StaticResource (the stand-in has one theme).</summary>
    public class ThemeResourceExtension : StaticResourceExtension
    {
        /// <summary>
        /// The value is looked up once and is not read again when the theme changes, unlike UWP,
        /// where ThemeResource values follow theme switches.
        /// </summary>
        public ThemeResourceExtension() { }
        public ThemeResourceExtension(object resourceKey) : base(resourceKey) { }
    }

    /// <summary>Held: ControlTemplates are kept, not applied, so there is no templated parent to bind to.</summary>
    public class TemplateBindingExtension : MarkupExtension
    {
        public TemplateBindingExtension() { }
        public TemplateBindingExtension(string property) { Property = property; }
        public string Property { get; set; }
        /// <summary>
        /// Sets nothing, whatever Property names. In UWP, a TemplateBinding ties the target to that
        /// property of the templated parent.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider) => XamlFileLoader.NoValue(XamlTarget.From(serviceProvider).Type);
    }
}

namespace Uno.UI.Xaml
{
    /// <summary>The object and property a markup extension's value goes to.</summary>
    internal sealed class XamlTarget
    {
        internal object Object;
        internal DependencyProperty Property;
        internal Type Type;
        internal EventInfo Event;
        Action<object> _setClr;

        internal static XamlTarget From(IServiceProvider sp)
        {
            var pvt = (IProvideValueTarget)sp.GetService(typeof(IProvideValueTarget));
            var t = new XamlTarget { Object = pvt?.TargetObject };
            var obj = t.Object;
            string name = null;
            Type owner = obj?.GetType();
            switch (pvt?.TargetProperty)
            {
                case EventMember em: t.Event = em.Event; return t;
                case EventInfo ei: t.Event = ei; return t;
                case PropertyInfo pi:
                    name = pi.Name; t.Type = pi.PropertyType;
                    if (pi.CanWrite) t._setClr = v => pi.SetValue(obj, v);
                    break;
                case MethodInfo mi when mi.IsStatic && mi.Name.Length > 3:
                    name = mi.Name.Substring(3); owner = mi.DeclaringType;
                    var setter = mi.Name.StartsWith("Set") ? mi : owner.GetMethod("Set" + name, BindingFlags.Public | BindingFlags.Static);
                    t.Type = setter?.GetParameters()[1].ParameterType ?? mi.ReturnType;
                    if (setter != null) t._setClr = v => setter.Invoke(null, new[] { obj, v });
                    break;
                case XamlMember xm:
                    name = xm.Name; t.Type = xm.Type?.UnderlyingType ?? typeof(object);
                    if (xm.IsAttachable) owner = xm.DeclaringType.UnderlyingType;
                    t._setClr = v => xm.Invoker.SetValue(obj, v);
                    break;
            }
            if (obj is DependencyObject && name != null && owner != null)
            {
                t.Property = DependencyProperty.Find(owner, name);
                if (t.Property != null) t.Type = t.Property.PropertyType;
            }
            return t;
        }

        internal void Set(object value)
        {
            if (!XamlValue.TryConvert(value, Type, out var v)) return;
            if (Property != null) ((DependencyObject)Object).SetValue(Property, v);
            else _setClr?.Invoke(v);
        }
    }

    /// <summary>Converts a XAML or bound value to a property's type (strings through type converters, bool -> Visibility, Color -> Brush).</summary>
    internal static class XamlValue
    {
        internal static bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            if (type == null || type == typeof(object)) return true;
            if (value == DependencyProperty.UnsetValue) return true;
            if (value == null) return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
            if (type.IsInstanceOfType(value)) return true;
            var u = Nullable.GetUnderlyingType(type) ?? type;
            if (value is Windows.UI.Color color && u.IsAssignableFrom(typeof(Windows.UI.Xaml.Media.SolidColorBrush)))
            {
                result = new Windows.UI.Xaml.Media.SolidColorBrush(color);
                return true;
            }
            return ValueConversion.TryConvert(value, u, true, out result);
        }
    }

    /// <summary>x:Bind paths: dotted members (properties or fields, non-public allowed); "" is the source itself.</summary>
    internal static class XBindPath
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static bool TryGet(object source, string path, out object value)
        {
            value = source;
            foreach (var step in path.Split('.', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                if (value == null) return false;
                var (prop, field) = Member(value.GetType(), step);
                if (prop == null && field == null) return false;
                value = prop != null ? prop.GetValue(value) : field.GetValue(value);
            }
            return true;
        }

        static (PropertyInfo, FieldInfo) Member(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperties(Flags | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
                if (p != null) return (p, null);
                var f = t.GetField(name, Flags | BindingFlags.DeclaredOnly);
                if (f != null) return (null, f);
            }
            return (null, null);
        }
    }

    /// <summary>Delegates for XAML event attributes: a method of the XAML root by name, or {x:Bind Obj.Method}.</summary>
    internal static class XamlEvents
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        internal static Delegate FromName(Type delegateType, object root, string name)
        {
            var argCount = delegateType.GetMethod("Invoke").GetParameters().Length;
            var method = FindMethod(root.GetType(), name, argCount)
                ?? throw new XamlException($"Event handler '{name}' not found on {root.GetType().Name}");
            // A named handler here may declare fewer parameters than the delegate: when the direct
            // delegate cannot be bound, the adapter drops the trailing arguments. UWP's XAML
            // compiler requires a named handler to match the event's delegate.
            var direct = Delegate.CreateDelegate(delegateType, method.IsStatic ? null : root, method, false);
            return direct ?? Adapter(delegateType, args => Invoke(method, root, args));
        }

        internal static Delegate ForXBind(Type delegateType, XamlLoadContext ctx, string path)
        {
            var dot = path.LastIndexOf('.');
            var objectPath = dot < 0 ? "" : path.Substring(0, dot);
            var name = path.Substring(dot + 1);
            var argCount = delegateType.GetMethod("Invoke").GetParameters().Length;
            return Adapter(delegateType, args =>
            {
                if (!XBindPath.TryGet(ctx.XBindSource, objectPath, out var target) || target == null) return;
                var method = FindMethod(target.GetType(), name, argCount)
                    ?? throw new XamlException($"Method '{name}' not found on {target.GetType().Name}");
                Invoke(method, target, args);
            });
        }

        static MethodInfo FindMethod(Type type, string name, int maxArgs)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var m = t.GetMethods(Flags | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length <= maxArgs)
                    .OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                if (m != null) return m;
            }
            return null;
        }

        static void Invoke(MethodInfo method, object target, object[] args)
            => method.Invoke(method.IsStatic ? null : target, BindingFlags.DoNotWrapExceptions, null, args.Take(method.GetParameters().Length).ToArray(), null);

        sealed class Thunk
        {
            internal Action<object[]> Run;
            public void Call(object[] args) => Run(args);
        }

        static Delegate Adapter(Type delegateType, Action<object[]> run)
        {
            var ps = delegateType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var body = Expression.Call(Expression.Constant(new Thunk { Run = run }), typeof(Thunk).GetMethod(nameof(Thunk.Call)),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            return Expression.Lambda(delegateType, body, ps).Compile();
        }
    }
}
