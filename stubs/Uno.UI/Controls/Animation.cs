// Stand-in for Uno.UI (UWP API), which no registry here serves: storyboards, key-frame animations and the transition
// types the library names. Nothing runs over time: Begin() sets each animation's final value at once, then raises
// Completed. Not the real framework.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Uno.UI.Xaml;

namespace Windows.UI.Xaml.Media.Animation
{
    internal sealed class KeyTimeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            => KeyTime.FromTimeSpan(TimeSpan.Parse((string)value, CultureInfo.InvariantCulture));
    }

    [TypeConverter(typeof(KeyTimeConverter))]
    public struct KeyTime
    {
        public TimeSpan TimeSpan { get; private set; }
        public static KeyTime FromTimeSpan(TimeSpan timeSpan) => new KeyTime { TimeSpan = timeSpan };
    }

    public abstract class Timeline : DependencyObject
    {
        internal string SbTargetName;
        internal string SbTargetProperty;
        internal DependencyObject SbTarget;
        /// <summary>x:Name table of the XAML that set Storyboard.TargetName, used to find the target at Begin.</summary>
        internal Dictionary<string, object> SbNameScope;

        /// <summary>Sets the animation's final value on its target (theme animations and others have none).</summary>
        internal virtual void ApplyFinal(Storyboard owner) { }
    }

    public sealed class TimelineCollection : Collection<Timeline> { }

    [Portable.Xaml.Markup.ContentProperty(nameof(Children))]
    public sealed class Storyboard : Timeline
    {
        public TimelineCollection Children { get; } = new();
        public event EventHandler<object> Completed;
        public ClockState GetCurrentState() => _state;
        ClockState _state = ClockState.Stopped;

        public static void SetTarget(Timeline timeline, DependencyObject target) => timeline.SbTarget = target;
        public static void SetTargetName(Timeline element, string name)
        {
            element.SbTargetName = name;
            element.SbNameScope = XamlLoadContext.Current?.Names;
        }
        public static string GetTargetName(Timeline element) => element.SbTargetName;
        public static void SetTargetProperty(Timeline element, string path) => element.SbTargetProperty = path;
        public static string GetTargetProperty(Timeline element) => element.SbTargetProperty;

        /// <summary>Runs the whole storyboard at once: every child's final value is set, then Completed is raised.</summary>
        public void Begin()
        {
            _state = ClockState.Active;
            foreach (var t in Children.ToArray()) t.ApplyFinal(this);
            _state = ClockState.Filling;
            Completed?.Invoke(this, null);
        }

        public void Stop() => _state = ClockState.Stopped;

        /// <summary>The object the timeline animates: SetTarget's object, else its TargetName (its own or the storyboard's).</summary>
        internal DependencyObject ResolveTarget(Timeline t)
        {
            if (t.SbTarget != null) return t.SbTarget;
            if (SbTarget != null) return SbTarget;
            var name = t.SbTargetName ?? SbTargetName;
            var scope = t.SbTargetName != null ? t.SbNameScope : SbNameScope;
            if (name != null && scope != null && scope.TryGetValue(name, out var found)) return found as DependencyObject;
            throw new InvalidOperationException($"Storyboard target '{name}' not found.");
        }

        /// <summary>Sets a value along a path such as "Opacity" or "(UIElement.RenderTransform).(CompositeTransform.TranslateX)".</summary>
        internal static void SetPathValue(DependencyObject target, string path, object value)
        {
            var steps = path.Split(new[] { ")." }, StringSplitOptions.None).Select(s => s.Trim('(', ')')).ToArray();
            var obj = target;
            for (int i = 0; i < steps.Length; i++)
            {
                var dp = FindProperty(obj, steps[i]) ?? throw new InvalidOperationException($"Cannot resolve '{path}' on {obj.GetType().Name}.");
                if (i == steps.Length - 1) obj.SetValueCore(dp, value);
                else obj = obj.GetValue(dp) as DependencyObject ?? throw new InvalidOperationException($"'{steps[i]}' of '{path}' is null.");
            }
        }

        static DependencyProperty FindProperty(DependencyObject obj, string step)
        {
            var dot = step.LastIndexOf('.');
            if (dot < 0) return DependencyProperty.Find(obj.GetType(), step);
            var ownerName = step.Substring(0, dot);
            var owner = typeof(Storyboard).Assembly.GetTypes().FirstOrDefault(t => t.Name == ownerName && t.IsPublic && t.Namespace.StartsWith("Windows.UI.Xaml"));
            return DependencyProperty.Find(owner ?? obj.GetType(), step.Substring(dot + 1));
        }
    }

    public enum ClockState { Active, Filling, Stopped }

    public abstract class DoubleKeyFrame : DependencyObject
    {
        public static DependencyProperty ValueProperty { get; } = DependencyProperty.Make(nameof(Value), typeof(double), typeof(DoubleKeyFrame), 0.0);
        public static DependencyProperty KeyTimeProperty { get; } = DependencyProperty.Make(nameof(KeyTime), typeof(KeyTime), typeof(DoubleKeyFrame), null);
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public KeyTime KeyTime { get => (KeyTime)GetValue(KeyTimeProperty); set => SetValue(KeyTimeProperty, value); }
    }

    public sealed class EasingDoubleKeyFrame : DoubleKeyFrame { }

    public sealed class DoubleKeyFrameCollection : Collection<DoubleKeyFrame> { }

    [Portable.Xaml.Markup.ContentProperty(nameof(KeyFrames))]
    public sealed class DoubleAnimationUsingKeyFrames : Timeline
    {
        public DoubleKeyFrameCollection KeyFrames { get; } = new();

        /// <summary>The key frame with the latest KeyTime gives the final value (the last listed of equals).</summary>
        internal override void ApplyFinal(Storyboard owner)
        {
            if (KeyFrames.Count == 0) return;
            var last = KeyFrames.Aggregate((a, b) => b.KeyTime.TimeSpan >= a.KeyTime.TimeSpan ? b : a);
            Storyboard.SetPathValue(owner.ResolveTarget(this), SbTargetProperty ?? owner.SbTargetProperty, last.Value);
        }
    }

    /// <summary>Held only: a theme animation has no value of its own to set.</summary>
    public sealed class PointerUpThemeAnimation : Timeline
    {
        public string TargetName { get => SbTargetName; set => SbTargetName = value; }
    }

    public abstract class Transition : DependencyObject { }

    public sealed class TransitionCollection : Collection<Transition> { }

    public class NavigationTransitionInfo : DependencyObject { }

    public sealed class SlideNavigationTransitionInfo : NavigationTransitionInfo { }

    public sealed class SuppressNavigationTransitionInfo : NavigationTransitionInfo { }
}
