// Stand-in for Uno.UI (UWP API), which no registry here serves: templates (built per instance from their XAML nodes),
// styles and setters, and the held (not applied) visual state types. Not the real framework.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Portable.Xaml.Markup;
using Uno.UI.Xaml;
using Windows.UI.Xaml.Media.Animation;

namespace Windows.UI.Xaml
{
    public class FrameworkTemplate : DependencyObject
    {
        /// <summary>Builds one new instance of the template's content (set by the XAML loader).</summary>
        internal Func<DependencyObject> Factory;
    }

    public class DataTemplate : FrameworkTemplate
    {
        public DependencyObject LoadContent() => Factory?.Invoke();
    }

    [ContentProperty(nameof(Setters))]
    public sealed class Style : DependencyObject
    {
        static readonly ConditionalWeakTable<FrameworkElement, HashSet<DependencyProperty>> _styled = new();

        public Style() { }
        public Style(Type targetType) { TargetType = targetType; }
        public Type TargetType { get; set; }
        public Style BasedOn { get; set; }
        public SetterBaseCollection Setters { get; } = new();

        /// <summary>Sets each setter's value on the element, except where the element has its own local value.</summary>
        internal void ApplyTo(FrameworkElement fe)
        {
            BasedOn?.ApplyTo(fe);
            var styled = _styled.GetOrCreateValue(fe);
            foreach (var s in Setters.OfType<Setter>())
            {
                var dp = s.Property;
                if (dp == null || (fe.ReadLocalValue(dp) != DependencyProperty.UnsetValue && !styled.Contains(dp))) continue;
                if (!XamlValue.TryConvert(s.Value, dp.PropertyType, out var v)) continue;
                fe.SetValue(dp, v);
                styled.Add(dp);
            }
        }
    }

    public class SetterBase : DependencyObject { }

    public sealed class SetterBaseCollection : Collection<SetterBase> { }

    public sealed class Setter : SetterBase
    {
        public Setter() { }
        public Setter(DependencyProperty targetProperty, object value) { Property = targetProperty; Value = value; }
        [TypeConverter(typeof(SetterPropertyConverter))]
        public DependencyProperty Property { get; set; }
        public object Value { get; set; }
    }

    /// <summary>Setter.Property in XAML: a property name of the enclosing Style's TargetType.</summary>
    internal sealed class SetterPropertyConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var name = (string)value;
            var style = XamlLoadContext.Current?.Chain().OfType<Style>().FirstOrDefault();
            var dot = name.LastIndexOf('.');
            var owner = dot < 0 ? style?.TargetType : XamlFileLoader.Schema.GetXamlType(new Portable.Xaml.Schema.XamlTypeName(XamlFileLoader.Presentation, name.Substring(0, dot)))?.UnderlyingType;
            return (owner == null ? null : DependencyProperty.Find(owner, name.Substring(dot + 1)))
                ?? throw new FormatException($"Setter property '{name}' not found on {owner?.Name}");
        }
    }

    /// <summary>Held, not applied: the stand-in does not run visual states.</summary>
    public sealed class VisualStateManager : DependencyObject
    {
        static readonly ConditionalWeakTable<FrameworkElement, IList<VisualStateGroup>> _groups = new();
        public static IList<VisualStateGroup> GetVisualStateGroups(FrameworkElement obj) => _groups.GetValue(obj, _ => new List<VisualStateGroup>());
    }

    [ContentProperty(nameof(States))]
    public sealed class VisualStateGroup : DependencyObject
    {
        public IList<VisualState> States { get; } = new List<VisualState>();
    }

    [ContentProperty(nameof(Storyboard))]
    public sealed class VisualState : DependencyObject
    {
        public Storyboard Storyboard { get; set; }
        public SetterBaseCollection Setters { get; } = new();
    }
}

namespace Windows.UI.Xaml.Controls
{
    /// <summary>Held, not applied: controls keep their stand-in behaviour whatever their template.</summary>
    public sealed class ControlTemplate : FrameworkTemplate
    {
        public Type TargetType { get; set; }
    }

    public sealed class ItemsPanelTemplate : FrameworkTemplate { }
}
