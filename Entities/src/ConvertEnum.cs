/*
 * Extension for any enum value that returns the DisplayAttribute Name of the field holding that
 * value, or null.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ComponentModel.DataAnnotations;

namespace Entities
{
    public static class ConvertEnum
    {
        /// <summary>
        /// 获取枚举类子项描述信息
        /// </summary>
        /// <param name="obj">枚举类子项</param>       
        public static string GetDisplayAttribute(this Enum obj)
        {
            foreach (FieldInfo field in obj.GetType().GetFields())
            {
                // The first field found whose value equals obj decides; if that field is an alias
                // without the attribute, null comes back.
                if (field.GetValue(obj).Equals(obj))
                {
                    DisplayAttribute attribute = field.GetCustomAttributes(typeof(DisplayAttribute), false).FirstOrDefault() as DisplayAttribute;
                    if (attribute == null)
                        return null;
                    return attribute.Name;
                }
            }
            return null;
        }
    }
}
