/*
 * Marks classes with an attribute holding one settable string hint.
 */
using System;

namespace ParallaxGalleryControl
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class JSONViewAttribute : System.Attribute
    {
        /// <summary>
        /// Null unless set in the attribute usage.
        /// </summary>
        public string UIHint { get; set; }
    }
}
