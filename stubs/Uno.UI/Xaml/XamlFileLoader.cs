// Stand-in for Uno.UI (UWP API), which no registry here serves: the run-time XAML loader that builds an x:Class's tree by
// handing the XAML on to Portable.Xaml (XamlXmlReader + XamlObjectWriter onto the existing root). Not the real framework.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Portable.Xaml;
using Portable.Xaml.Markup;
using Portable.Xaml.Schema;
using Windows.UI.Xaml;

[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml.Controls")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml.Controls.Primitives")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml.Data")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml.Documents")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml.Input")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml.Media")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml.Media.Animation")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml.Media.Imaging")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml.Shapes")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml.Automation")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Windows.UI.Xaml.Navigation")]
[assembly: XmlnsDefinition(Uno.UI.Xaml.XamlFileLoader.Presentation, "Uno.UI.Xaml.Markup")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml", "Uno.UI.Xaml.Markup")]

namespace Uno.UI.Xaml
{
    /// <summary>Entry point of the generated InitializeComponent: builds the XAML onto <c>root</c>, returns x:Name -> object.</summary>
    public static class XamlFileLoader
    {
        internal const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        internal static readonly UnoSchemaContext Schema = new();
        static readonly ConcurrentDictionary<string, string> _assemblyOfNamespace = new();

        public static Dictionary<string, object> Load(object root, string xaml)
        {
            var ctx = new XamlLoadContext(root, null);
            // The markup is parsed at run time on every call. UWP compiles a page's XAML at build
            // time, so mistakes its compiler would report show up here only as exceptions while
            // the tree is built.
            using (var reader = new XamlXmlReader(Prepare(xaml, root.GetType().Assembly), Schema))
                Run(ctx, reader, root);
            ctx.Complete(root);
            return ctx.Names;
        }

        internal static DependencyObject LoadTemplate(XamlNodeList nodes, XamlLoadContext outer, List<object> ancestors)
        {
            var ctx = new XamlLoadContext(outer.XamlRoot, ancestors) { IsTemplate = true };
            var result = Run(ctx, nodes.GetReader(), null);
            ctx.Complete(result);
            return result as DependencyObject;
        }

        /// <summary>
        /// For markup extensions that already applied their value (or will on Loading): the writer sets nothing. The
        /// returned placeholder only has to pass the writer's type check.
        /// </summary>
        internal static object NoValue(Type type)
        {
            XamlLoadContext.Current.SkipNextSet = true;
            return type != null && type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
        }

        static object Run(XamlLoadContext ctx, XamlReader reader, object rootInstance)
        {
            var previous = XamlLoadContext.Current;
            XamlLoadContext.Current = ctx;
            try
            {
                var settings = new XamlObjectWriterSettings
                {
                    RootObjectInstance = rootInstance,
                    ExternalNameScope = ctx,
                    RegisterNamesOnExternalNamescope = true,
                    BeforePropertiesHandler = (s, e) => { if (e.Instance is not MarkupExtension) ctx.Stack.Add(e.Instance); },
                    AfterPropertiesHandler = (s, e) =>
                    {
                        if (ctx.Stack.Count > 0 && ReferenceEquals(ctx.Stack[^1], e.Instance)) ctx.Stack.RemoveAt(ctx.Stack.Count - 1);
                    },
                    XamlSetValueHandler = (s, e) => { if (ctx.SkipNextSet) { ctx.SkipNextSet = false; e.Handled = true; } },
                };
                var writer = new XamlObjectWriter(Schema, settings);
                XamlServices.Transform(reader, writer);
                return writer.Result;
            }
            finally { XamlLoadContext.Current = previous; }
        }

        /// <summary>
        /// Maps <c>using:NS</c> to <c>clr-namespace:NS;assembly=A</c>, drops the compile-time-only x:DataType, and gives
        /// resources named only by x:Name that name as key.
        /// </summary>
        static XmlReader Prepare(string xaml, Assembly rootAssembly)
        {
            xaml = Regex.Replace(xaml, "xmlns:(\\w+)\\s*=\\s*([\"'])using:(.*?)\\2",
                m => $"xmlns:{m.Groups[1].Value}=\"clr-namespace:{m.Groups[3].Value};assembly={AssemblyOf(m.Groups[3].Value, rootAssembly)}\"");
            var doc = XDocument.Parse(xaml);
            foreach (var a in doc.Descendants().Attributes(X + "DataType").ToList())
                a.Remove();
            foreach (var e in doc.Descendants().Where(e => e.Parent is { } p && (p.Name.LocalName.EndsWith(".Resources") || p.Name.LocalName == "ResourceDictionary")))
                if (e.Attribute(X + "Key") == null && e.Attribute(X + "Name") is { } name)
                    e.SetAttributeValue(X + "Key", name.Value);
            return doc.CreateReader();
        }

        static string AssemblyOf(string ns, Assembly rootAssembly) => _assemblyOfNamespace.GetOrAdd(ns, n =>
        {
            static bool Has(Assembly a, string n)
            {
                try { return a.GetTypes().Any(t => t.Namespace == n); }
                catch (ReflectionTypeLoadException) { return false; }
            }
            // A using: namespace is mapped to a single assembly: the root's assembly, then this
            // one, then those already loaded, with the root's assembly when none match. Types of
            // that namespace in any other assembly are not seen, whereas UWP resolves using:
            // across all referenced assemblies.
            var found = new[] { rootAssembly, typeof(XamlFileLoader).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()).FirstOrDefault(a => Has(a, n));
            return (found ?? rootAssembly).GetName().Name;
        });
    }

    /// <summary>State of one XAML (or template instance) being built: its XAML root, names, object stack, work for Loading.</summary>
    internal sealed class XamlLoadContext : INameScope
    {
        [ThreadStatic] internal static XamlLoadContext Current;

        internal XamlLoadContext(object xamlRoot, List<object> ancestors)
        {
            XamlRoot = xamlRoot;
            Ancestors = ancestors ?? new List<object>();
        }

        /// <summary>The x:Class instance: event handlers and root x:Binds resolve on it (also inside templates).</summary>
        internal object XamlRoot { get; }
        internal bool IsTemplate { get; init; }
        /// <summary>The object built by this load (the template instance's root for templates).</summary>
        internal object Root { get; private set; }
        internal readonly Dictionary<string, object> Names = new();
        internal readonly List<object> Stack = new();
        internal bool SkipNextSet;
        /// <summary>For templates: the objects around the template where it was defined, nearest first.</summary>
        internal readonly List<object> Ancestors;
        readonly List<Action> _onLoading = new();

        /// <summary>Objects enclosing the current point of the XAML, nearest first (including a template's definition site).</summary>
        internal List<object> Chain()
        {
            var list = new List<object>(Stack.Count + Ancestors.Count);
            for (int i = Stack.Count - 1; i >= 0; i--) list.Add(Stack[i]);
            list.AddRange(Ancestors);
            return list;
        }

        internal FrameworkElement NearestElement() => Chain().OfType<FrameworkElement>().FirstOrDefault();

        internal bool TryFindResource(object key, out object value)
        {
            foreach (var o in Chain())
            {
                var rd = o as ResourceDictionary ?? (o as FrameworkElement)?.Resources;
                if (rd != null && ResourceLookup.TryGet(rd, key, out value)) return true;
            }
            return ResourceLookup.TryFindGlobal(key, out value);
        }

        /// <summary>Work run on every Loading of this load's root (x:Bind evaluation, deferred resources).</summary>
        internal void OnLoading(Action action) => _onLoading.Add(action);

        internal void Complete(object root)
        {
            Root = root;
            if (root is not FrameworkElement fe) return;
            fe.XamlNames = Names;
            if (_onLoading.Count > 0)
                fe.Loading += (s, e) => { foreach (var a in _onLoading.ToArray()) a(); };
        }

        /// <summary>x:Bind source: the XAML root, or inside a template the data item (DataContext of the template root).</summary>
        internal object XBindSource => IsTemplate ? (Root as FrameworkElement)?.DataContext : XamlRoot;

        public object FindName(string name) => Names.TryGetValue(name, out var v) ? v : null;
        public void RegisterName(string name, object scopedElement) => Names[name] = scopedElement;
        public void UnregisterName(string name) => Names.Remove(name);
    }

    /// <summary>Schema context whose types know the stand-in's content properties, template deferral and XAML event wiring.</summary>
    internal sealed class UnoSchemaContext : XamlSchemaContext
    {
        readonly ConcurrentDictionary<Type, XamlType> _types = new();

        public override XamlType GetXamlType(Type type)
        {
            if (type.Assembly == typeof(object).Assembly || type.Assembly == typeof(XamlType).Assembly)
                return base.GetXamlType(type);
            return _types.GetOrAdd(type, t => new UnoXamlType(t, this));
        }
    }

    internal sealed class UnoXamlType : XamlType
    {
        static readonly string[] ContentNames = { "Children", "Child", "Content", "Items", "KeyFrames", "GradientStops", "Storyboard", "Setters", "States" };

        public UnoXamlType(Type type, XamlSchemaContext context) : base(type, context) { }

        bool IsTemplate => typeof(FrameworkTemplate).IsAssignableFrom(UnderlyingType);

        protected override XamlMember LookupContentProperty()
        {
            if (IsTemplate) return GetMember(TemplateContentMember.MemberName);
            var found = base.LookupContentProperty();
            if (found != null) return found;
            var props = UnderlyingType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var name = ContentNames.FirstOrDefault(n => props.Any(p => p.Name == n));
            return name == null ? null : GetMember(name);
        }

        protected override XamlMember LookupMember(string name, bool skipReadOnly)
        {
            if (IsTemplate && name == TemplateContentMember.MemberName) return new TemplateContentMember(this);
            var m = base.LookupMember(name, skipReadOnly);
            return m?.UnderlyingMember is EventInfo ei ? new EventMember(ei, this) : m;
        }
    }

    /// <summary>Event attribute: a handler name resolved on the XAML root (also inside templates), or an x:Bind delegate.</summary>
    internal sealed class EventMember : XamlMember
    {
        internal EventInfo Event { get; }
        public EventMember(EventInfo ei, XamlType declaringType) : base(ei.Name, declaringType, false) { Event = ei; }
        protected override bool LookupIsUnknown() => false;
        protected override bool LookupIsEvent() => false;
        protected override bool LookupIsReadPublic() => true;
        protected override bool LookupIsWritePublic() => true;
        protected override XamlType LookupType() => DeclaringType.SchemaContext.GetXamlType(typeof(object));
        protected override MemberInfo LookupUnderlyingMember() => Event;
        protected override XamlMemberInvoker LookupInvoker() => new EventInvoker(this);

        sealed class EventInvoker : XamlMemberInvoker
        {
            readonly EventMember _m;
            public EventInvoker(EventMember m) : base(m) { _m = m; }
            public override object GetValue(object instance) => null;
            public override void SetValue(object instance, object value)
            {
                var handler = value as Delegate ?? XamlEvents.FromName(_m.Event.EventHandlerType, XamlLoadContext.Current.XamlRoot, (string)value);
                _m.Event.AddEventHandler(instance, handler);
            }
        }
    }

    /// <summary>Content of DataTemplate / ControlTemplate / ItemsPanelTemplate: kept as XAML nodes, built per LoadContent().</summary>
    internal sealed class TemplateContentMember : XamlMember
    {
        internal const string MemberName = "Content";
        public TemplateContentMember(XamlType declaringType) : base(MemberName, declaringType, false) { }
        protected override bool LookupIsUnknown() => false;
        protected override bool LookupIsReadPublic() => true;
        protected override bool LookupIsWritePublic() => true;
        protected override XamlType LookupType() => DeclaringType.SchemaContext.GetXamlType(typeof(object));
        protected override XamlValueConverter<XamlDeferringLoader> LookupDeferringLoader() => new(typeof(Loader), Type);
        protected override XamlMemberInvoker LookupInvoker() => new ContentInvoker(this);

        sealed class ContentInvoker : XamlMemberInvoker
        {
            public ContentInvoker(XamlMember m) : base(m) { }
            public override object GetValue(object instance) => null;
            public override void SetValue(object instance, object value) => ((FrameworkTemplate)instance).Factory = (Func<DependencyObject>)value;
        }

        internal sealed class Loader : XamlDeferringLoader
        {
            public override object Load(XamlReader xamlReader, IServiceProvider serviceProvider)
            {
                var nodes = new XamlNodeList(xamlReader.SchemaContext);
                // The prefixes in scope go first, so that type names in the template (a Style's TargetType) resolve when it is built.
                if (serviceProvider.GetService(typeof(IXamlNamespaceResolver)) is IXamlNamespaceResolver ns)
                    foreach (var d in ns.GetNamespacePrefixes()) nodes.Writer.WriteNamespace(d);
                XamlServices.Transform(xamlReader, nodes.Writer);
                var outer = XamlLoadContext.Current;
                var ancestors = outer.Chain();
                return (Func<DependencyObject>)(() => XamlFileLoader.LoadTemplate(nodes, outer, ancestors));
            }

            public override XamlReader Save(object value, IServiceProvider serviceProvider) => throw new NotSupportedException();
        }
    }
}
