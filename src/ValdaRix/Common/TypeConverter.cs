/*
 * Parses a config string into a value type with Convert.ChangeType under the invariant culture, so
 * "1.5" reads the same in every locale. Null or unconvertible text gives null.
 */
using System;
using System.Globalization;

namespace ValdaRix.Common
{
    public static class TypeConverter
    {
        // 설정 문자열을 값으로 바꾼다. 바꿀 수 없으면 null
        public static T? TryParse<T>(string text) where T : struct
        {
            try
            {
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentNullException)
            {
                return null;
            }
        }
    }
}
