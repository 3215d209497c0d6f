/*
 * Reads the Description attribute on an enum member's field, giving null when the member lacks
 * one.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Common.Functions
{
    public static class Tools
    {
        public static string DescriptionAttr(Enum value)
        {
            return value.GetType().GetField(value.ToString()).GetCustomAttribute<DescriptionAttribute>()?.Description;
        }
    }
}
