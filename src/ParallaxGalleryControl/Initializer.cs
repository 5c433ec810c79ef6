/*
 * Holds the one process-wide Option instance that the control's helpers read for host-supplied
 * behaviour such as translation, image and brush lookup, and native handler execution. Run is the
 * setup entry point. It first initialises the converter registry through FuncConverterX, then
 * hands the shared Option to the caller's delegate to fill in. ChangeBrush lets the host broadcast
 * a brush change to subscribers of Option.BrushChanged.
 */
using dalnefen.Toolkit14;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Media.Imaging;

namespace ParallaxGalleryControl
{
    public class Initializer
    {
        /// <summary>
        /// Created once and never replaced, so configuration done in Run changes this same instance
        /// that Translate and ChangeBrush read.
        /// </summary>
        public static readonly Option CurrentOption = new();

        /// <summary>
        /// Converters are initialised before the option delegate runs. A null delegate leaves the
        /// Option unchanged.
        /// </summary>
        public static void Run(Action<Option> option = default)
        {
            FuncConverterX.InitConverter();
            option?.Invoke(CurrentOption);
        }
        /// <summary>
        /// 触发背景变更事件
        /// </summary>
        /// <param name="name"></param>
        public static void ChangeBrush(string name, Brush brush) => CurrentOption?.RaiseBrushChange(name, brush);        
        /// <summary>
        /// Host-configured callbacks and settings held as plain settable properties. Members the
        /// host does not set stay null, or false for IsDroidTV.
        /// </summary>
        public class Option
        {
            public bool IsDroidTV { get; set; }
            public string Platform { get; set; }
            public NavigationTransitionInfo PageTransitionInfo { get; set; }
            public Func<Brush> PageBrush { get; set; }
            public Func<string, string> Translator { get; set; }
            /// <summary>
            /// 获取一个 UWP` ImageSource 对象的基础对象, string, uri => BitmapImage / BitmapDecoder
            /// </summary>
            public Func<string, object> BitmapImageRequester { get; set; } = default;
            /// <summary>
            /// 获取动画画笔
            /// </summary>
            public Func<string, Brush> BrushRequester { get; set; } = default;
            /// <summary>
            /// Raised only through RaiseBrushChange, which ChangeBrush calls. The sender argument
            /// carries the brush name.
            /// </summary>
            public event TypedEventHandler<string, Brush> BrushChanged;
            /// <summary>
            /// 请求一个 Font Family 对象实例
            /// </summary>
            public Func<object, object> FontFamilyRequester { get; set; } = default;
            /// <summary>
            /// 获取位图的渲染宽度
            /// </summary>
            public Func<double> BitsRenderWidth { get; set; }
            /// <summary>
            /// Internal counterpart of BitsRenderWidth, visible only within this assembly.
            /// </summary>
            internal Func<double> BitsRenderWidthInternal { get; set; }
            /// <summary>
            /// Get element by setting item
            /// </summary>
            public Func<SetttingsGroup.Item, UIElement> UIElementGettr { get; set; }
            public Action<string, UIElement, SetttingsGroupEventArgs> UIElementPassthrough { get; set; }
            public Dictionary<string, string> IconMap { get; set; }
            public Func<string, string> IconMapGettr { get; set; }
            public Dictionary<string, string> RuntimeFlags { get; set; }
            /// <summary>
            /// 原生处理程序执行工厂
            /// </summary>
            public Func<string, SetttingsGroupEventArgs, Task<NativeHandlerInvokeResult>> NativeHandlerExecutor { get; set; }
            /// <summary>
            /// 运行时配置表
            /// </summary>
            public Func<SetttingsGroupEventArgs, Task<dalnefen.Toolkit14.SetttingsGroup>> RuntimeConfigExecutor { get; set; }
            /// <summary>
            /// 事件中心
            /// </summary>
            public IEventHub EventHub { get; set; }
            /// <summary>
            /// 默认设置访问器
            /// </summary>
            public SettingsAccessor DefaultSettingsAccessor { get; set; }
            /// <summary>
            /// Does nothing when no handler is subscribed.
            /// </summary>
            internal void RaiseBrushChange(string name, Brush brush) => BrushChanged?.Invoke(name, brush);
        }

    }
}
