using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System
{
    public static partial class SystemExtension
    {
        /// <summary>
        /// True when the sequence (a string, list, array or dictionary) is not null and has at
        /// least one element.
        /// </summary>
        public static bool IsNotEmptyItems<T>(this IEnumerable<T> items) => items != null && items.Any();

        public static bool IsEmptyItems<T>(this IEnumerable<T> items) => !items.IsNotEmptyItems();

        /// <summary>
        /// The number the text holds (current culture, as ToString() writes it, then invariant, so "0.5"), or null when it holds none.
        /// </summary>
        public static double? AsDouble(this string str)
        {
            var text = str?.Trim();
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out var d)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : null;
        }

        /// <summary>
        /// Reads JSON text as a T; text that is not valid JSON for T gives default.
        /// </summary>
        public static T FromJSONObject<T>(this string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException)
            {
                return default;
            }
        }

        /// <summary>
        /// The object as JSON text; properties that are null are left out.
        /// </summary>
        public static string ToJSONString(this object obj)
            => JsonConvert.SerializeObject(obj, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

        /// <summary>
        /// The text of a property (a nested object or array as its JSON), or null when there is
        /// no such property.
        /// </summary>
        public static string GetStringValue(this JObject obj, string name) => obj?[name]?.ToString();

        /// <summary>
        /// The character of a hexadecimal code point, e.g. "E710".
        /// </summary>
        public static string ToUnicode(this string hex) => char.ConvertFromUtf32(int.Parse(hex, NumberStyles.HexNumber));

        public static string IfEmptyUse(this string str, string fallback) => string.IsNullOrEmpty(str) ? fallback : str;

        /// <summary>
        /// The next element, or default when the queue is empty.
        /// </summary>
        public static T DequeueOrDefaultEX<T>(this Queue<T> queue) => queue.TryDequeue(out var item) ? item : default;

        /// <summary>
        /// The value under the key, or default when the dictionary is null or lacks the key.
        /// </summary>
        public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key)
            => dict != null && key != null && dict.TryGetValue(key, out var value) ? value : default;
    }
}
