/*
 * Converts a boxed enum value to the decimal string of its int value, so a value of 3 gives "3".
 */
using System;

namespace CALVINOR.API.Addin.TaAspApis.Attributes
{
    class EnumConverterAttribute : ConverterAttribute
    {
        internal EnumConverterAttribute()
        {
        }

        internal override object Convert(object value)
        {
            return ((int)value).ToString();
        }
    }
}
