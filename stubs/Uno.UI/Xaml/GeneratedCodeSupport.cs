// Stand-in for Uno.UI (UWP API), which no registry here serves: the helpers that the library's hand-kept generated code
// calls (x:Bind bindings, apply helpers, name scopes, component holders, brush shortcuts). Not the real framework.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace Uno.UI.Xaml
{
    public static class BindingHelper
    {
        /// <summary>Makes the binding an x:Bind: value = selector(source), re-read when source raises PropertyChanged for one of the paths.</summary>
        public static Binding SetBindingXBindProvider(Binding binding, object compiledSource, Func<object, object> xBindSelector, Action<object, object> xBindBack, string[] propertyPaths = null)
        {
            binding.IsXBind = true;
            binding.Source = compiledSource;
            binding.XBindGetter = xBindSelector;
            binding.XBindSetter = xBindBack;
            binding.XBindProperties = propertyPaths;
            Resolve(binding, compiledSource as DependencyObject);
            return binding;
        }

        /// <summary>Evaluates the element's x:Bind bindings now (the generated Bindings.Update()).</summary>
        public static void ApplyXBind(DependencyObject instance)
        {
            foreach (var e in instance.BindingExpressions)
                if (e.ParentBinding.IsXBind) e.Refresh();
        }

        /// <summary>Resolves, from the element now in its tree, the resources its bindings could not find while being built.</summary>
        public static void UpdateResourceBindings(DependencyObject instance)
        {
            foreach (var e in instance.BindingExpressions)
                if (Resolve(e.ParentBinding, instance)) e.Refresh();
        }

        static bool Resolve(Binding b, DependencyObject from)
        {
            if (b.Converter is not UnresolvedResource u || from == null || !ResourceLookup.TryFind(from, u.Key, out var found) || found is not IValueConverter c)
                return false;
            b.Converter = c;
            return true;
        }
    }
}

namespace Uno.UI.Helpers.Xaml
{
    public static class ApplyExtensions
    {
        public delegate Binding BindingApplyHandler(Binding binding);

        public static Binding BindingApply(Binding instance, BindingApplyHandler apply) => apply(instance);

        public static T GenericApply<T>(T instance, Action<T> apply)
        {
            apply(instance);
            return instance;
        }
    }
}

namespace Windows.UI.Xaml
{
    /// <summary>Names registered in code; set on an element it serves that element's FindName and ElementName bindings.</summary>
    public sealed class NameScope
    {
        static readonly ConditionalWeakTable<DependencyObject, NameScope> _scopes = new();
        readonly Dictionary<string, object> _names = new();

        public void RegisterName(string name, object scopedElement) => _names[name] = scopedElement;
        public void UnregisterName(string name) => _names.Remove(name);
        public object FindName(string name) => _names.TryGetValue(name, out var v) ? v : null;

        public static void SetNameScope(DependencyObject dependencyObject, NameScope value)
        {
            _scopes.AddOrUpdate(dependencyObject, value);
            if (dependencyObject is FrameworkElement fe) fe.XamlNames = value._names;
        }

        public static NameScope GetNameScope(DependencyObject dependencyObject) => _scopes.TryGetValue(dependencyObject, out var s) ? s : null;
    }

    public static class SolidColorBrushHelper
    {
        public static SolidColorBrush White => new(Colors.White);
        public static SolidColorBrush Silver => new(Colors.Silver);
        public static SolidColorBrush LightGreen => new(Colors.LightGreen);
        public static SolidColorBrush LightBlue => new(Colors.LightBlue);
        public static SolidColorBrush Green => new(Colors.Green);
        public static SolidColorBrush LightCoral => new(Colors.LightCoral);
    }
}

namespace Windows.UI.Xaml.Data
{
    /// <summary>Holds the element that an x:Name stands for.</summary>
    public sealed class ElementNameSubject
    {
        public object ElementInstance { get; set; }
    }
}

namespace Windows.UI.Xaml.Markup
{
    /// <summary>Holds a component of the generated code, strongly or weakly.</summary>
    public sealed class ComponentHolder
    {
        readonly bool _isStrong;
        object _strong;
        WeakReference _weak;

        public ComponentHolder(bool isStrong = false) { _isStrong = isStrong; }

        public object Instance
        {
            get => _isStrong ? _strong : _weak?.Target;
            set { if (_isStrong) _strong = value; else _weak = new WeakReference(value); }
        }
    }
}
