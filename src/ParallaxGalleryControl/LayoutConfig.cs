/*
 * Supplies fixed layout parameter sets keyed by placement, built once in the static constructor
 * before LayoutTemplate is first used. Each of the four placements (bottom, top, left, right) maps
 * the string keys "1" to "8" to boxed values. The first four are GridLength sizes and the last
 * four are integers, so readers must cast each entry to the matching type.
 */
using Windows.UI.Xaml;
using System;
using System.Collections.Generic;
using dalnefen.Toolkit14;

namespace ParallaxGalleryControl
{
    /// <summary>
    /// 用于定义和配置布局参数的静态类
    /// </summary>
    internal static class LayoutConfig
    {
        static LayoutConfig()
        {
            // Outer keys are the upper-cased Placement values, and the dictionary uses the default
            // case-sensitive comparer, so lookups must upper-case the placement too. In every set
            // exactly one of keys "5" to "8" is 1 and the rest are 0: Top sets "5", Left "6",
            // Bottom "7", Right "8". Bottom and Right share the same four sizes (star, auto, star,
            // auto) and differ only in that flag.
            LayoutTemplate = new Dictionary<string, Dictionary<string, object>>()
            {
                { Placement.Bottom.ToUpper(),
                new Dictionary<string, object>()
                {
                    ["1"] = new GridLength(1, GridUnitType.Star) ,
                    ["2"] = GridLength.Auto,
                    ["3"] = new GridLength(1, GridUnitType.Star),
                    ["4"] = GridLength.Auto,
                    ["5"] = 0,
                    ["6"] = 0,
                    ["7"] = 1,
                    ["8"] = 0
                }
                },
                {
                    Placement.Top.ToUpper(),
                    new Dictionary<string, object>()
                    {
                        ["1"] = GridLength.Auto,
                        ["2"] = new GridLength(1, GridUnitType.Star),
                        ["3"] = new GridLength(1, GridUnitType.Star),
                        ["4"] = GridLength.Auto,
                        ["5"] = 1,
                        ["6"] = 0,
                        ["7"] =0 ,
                        ["8"] = 0
                    }
                },
                {
                    Placement.Left.ToUpper(), new Dictionary<string, object>()
                    {
                        ["1"] = new GridLength(1, GridUnitType.Star),
                        ["2"] = GridLength.Auto,
                        ["3"] = GridLength.Auto,
                        ["4"] = new GridLength(1, GridUnitType.Star),
                        ["5"] = 0,
                        ["6"] = 1,
                        ["7"] = 0,
                        ["8"] = 0
                    }
                },
                {
                    Placement.Right.ToUpper(), new Dictionary<string, object>()
                    {
                        ["1"] = new GridLength(1, GridUnitType.Star),
                        ["2"] = GridLength.Auto,
                        ["3"] = new GridLength(1, GridUnitType.Star),
                        ["4"] = GridLength.Auto,
                        ["5"] = 0,
                        ["6"] = 0,
                        ["7"] = 0,
                        ["8"] = 1
                    }
                }
            };
        }
        /// <summary>
        /// 布局模版，包含有 4 个元素布局参数
        /// </summary>
        public static Dictionary<string, Dictionary<string, object>> LayoutTemplate;
    }
}
