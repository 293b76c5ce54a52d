/*
 * Marker attribute for properties that carries no data or behaviour of its own.
 */
using System;

namespace CALVINOR.API.Addin.TaAspApis.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    class IgnoreSelectAttribute : Attribute
    {
    }
}
