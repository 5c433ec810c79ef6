// Stand-in for Uno.UI (UWP API), which no registry here serves: dependency properties and their metadata. Not the real framework.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Windows.UI.Xaml
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);
    public delegate void DependencyPropertyChangedCallback(DependencyObject sender, DependencyProperty dp);

    public sealed class DependencyPropertyChangedEventArgs
    {
        internal DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
        {
            Property = property; OldValue = oldValue; NewValue = newValue;
        }
        public DependencyProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue) { DefaultValue = defaultValue; }
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue; PropertyChangedCallback = propertyChangedCallback;
        }
        public object DefaultValue { get; }
        public PropertyChangedCallback PropertyChangedCallback { get; }
    }

    public sealed class DependencyProperty
    {
        static readonly Dictionary<(Type, string), DependencyProperty> _all = new();

        /// <summary>Marks "no value": a converter returning it leaves the target at its default.</summary>
        public static object UnsetValue { get; } = new object();

        public string Name { get; }
        public Type PropertyType { get; }
        public Type OwnerType { get; }
        internal PropertyMetadata Metadata { get; }
        internal bool IsAttached { get; }
        /// <summary>Set for properties whose change needs a new layout pass of the window.</summary>
        internal bool AffectsLayout { get; set; }
        readonly object _default;

        DependencyProperty(string name, Type propertyType, Type ownerType, PropertyMetadata metadata, bool attached)
        {
            Name = name; PropertyType = propertyType; OwnerType = ownerType; Metadata = metadata; IsAttached = attached;
            _default = metadata?.DefaultValue;
            if (_default == null && propertyType.IsValueType)
                _default = Activator.CreateInstance(propertyType);
            lock (_all) _all[(ownerType, name)] = this;
        }

        internal object DefaultValue => _default;

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
            => new DependencyProperty(name, propertyType, ownerType, typeMetadata, false);

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
            => new DependencyProperty(name, propertyType, ownerType, defaultMetadata, true);

        internal static DependencyProperty Make(string name, Type propertyType, Type ownerType, object defaultValue, bool affectsLayout = false, PropertyChangedCallback cb = null)
            => new DependencyProperty(name, propertyType, ownerType, new PropertyMetadata(defaultValue, cb), false) { AffectsLayout = affectsLayout };

        internal static DependencyProperty MakeAttached(string name, Type propertyType, Type ownerType, object defaultValue, bool affectsLayout = false)
            => new DependencyProperty(name, propertyType, ownerType, new PropertyMetadata(defaultValue), true) { AffectsLayout = affectsLayout };

        /// <summary>Finds the property named <paramref name="name"/> declared on the type or one of its base types.</summary>
        internal static DependencyProperty Find(Type ownerType, string name)
        {
            for (var t = ownerType; t != null; t = t.BaseType)
            {
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                lock (_all)
                    if (_all.TryGetValue((t, name), out var dp)) return dp;
            }
            return null;
        }

        public override string ToString() => OwnerType.Name + "." + Name;
    }
}
