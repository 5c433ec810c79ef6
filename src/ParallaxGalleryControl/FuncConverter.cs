/*
 * A value converter that forwards each call to a converter chosen by name at bind time. It reads a
 * ConverterParameter of the form name_argument and looks the name up in the shared static
 * Converters registry. Anything it cannot route passes through unchanged.
 */
using System;
using System.Collections.Concurrent;
using Windows.UI.Xaml.Data;

namespace ParallaxGalleryControl
{
    public class FuncConverter : IValueConverter
    {
        public static ConcurrentDictionary<string, IValueConverter> Converters { get; private set; } = new();

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Example: parameter "Bool_Invert" looks up Converters["Bool"] and calls it with
            // parameter "Invert". Only the second segment is forwarded, so "A_b_c" passes "b". A
            // missing underscore or an unknown name returns value as is.
            var parameters = parameter?.ToString();
            if (!string.IsNullOrEmpty(parameters) && parameters.Contains("_"))
            {
                var pairs = parameters.Split('_');
                var preParam = pairs[0];
                var currentParam = pairs[1];
                if (Converters.TryGetValue(preParam ?? string.Empty, out var converter))
                {
                    return converter.Convert(value, targetType, currentParam, language);
                }
            }

            return value;
        }

        /// <summary>
        /// Mirrors Convert, routing to the same registered converter's ConvertBack.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            var parameters = parameter?.ToString();
            if (!string.IsNullOrEmpty(parameters) && parameters.Contains("_"))
            {
                var pairs = parameters.Split('_');
                var preParam = pairs[0];
                var currentParam = pairs[1];
                if (Converters.TryGetValue(preParam ?? string.Empty, out var converter))
                {
                    return converter.ConvertBack(value, targetType, currentParam, language);
                }
            }

            return value;
        }
    }
}
