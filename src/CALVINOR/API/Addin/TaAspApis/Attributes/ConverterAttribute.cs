/*
 * Abstract base for attributes placed on enums, whose subclasses convert a value into another
 * object.
 */
using System;

namespace CALVINOR.API.Addin.TaAspApis.Attributes
{
    [AttributeUsage(AttributeTargets.Enum)]
    abstract class ConverterAttribute : Attribute
    {
        internal abstract object Convert(object value);
    }
}
