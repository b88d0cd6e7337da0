using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace SyroRex.Utils
{
    public static class EnumUtils
    {
        /// <summary>
        /// The display text of an enum value: its [Description], else the Name of a [Display]
        /// attribute, else the member name. A value that names no single member gives ToString().
        /// </summary>
        public static string GetDisplay<T>(this T value) where T : struct, Enum
        {
            var name = value.ToString();
            var field = typeof(T).GetField(name, BindingFlags.Public | BindingFlags.Static);
            if (field == null)
                return name;

            var description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            if (description != null)
                return description.Description;

            // [Display(Name = ...)] is read by name, so no reference to DataAnnotations is needed.
            foreach (var attribute in field.GetCustomAttributes(false))
            {
                if (attribute.GetType().Name != "DisplayAttribute")
                    continue;
                var property = attribute.GetType().GetProperty("Name");
                var displayName = property == null ? null : property.GetValue(attribute, null) as string;
                if (!string.IsNullOrEmpty(displayName))
                    return displayName;
            }
            return name;
        }

        /// <summary>All members of the enum, in the order of their values.</summary>
        public static List<T> GetEnumList<T>() where T : struct, Enum
        {
            var result = new List<T>();
            foreach (T value in Enum.GetValues(typeof(T)))
                result.Add(value);
            return result;
        }

        /// <summary>Whether every bit of flag is set in value (Enum.HasFlag).</summary>
        public static bool FlagContains<T>(this T value, T flag) where T : struct, Enum
        {
            return value.HasFlag(flag);
        }
    }
}
