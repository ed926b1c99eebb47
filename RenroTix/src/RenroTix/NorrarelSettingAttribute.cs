/*
 * A PostSharp aspect that, applied to a type, intercepts its public instance properties and
 * mirrors their values into NorrarelSetting, with the runtime type name as section and the
 * property name as key. Assigning a new value records its text form first. Reading a property
 * whose value is null or its type's default first tries to fill it from the stored text. Only
 * string, int and bool values, and their nullable forms, are read back.
 */
using System;
using PostSharp.Aspects;
using PostSharp.Aspects.Advices;
using PostSharp.Extensibility;

namespace RenroTix
{
    [Serializable]
    public class NorrarelSettingAttribute : TypeLevelAspect
    {
        [OnLocationSetValueAdvice, MulticastPointcut(Targets = MulticastTargets.Property, Attributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public void OnValueChanged(LocationInterceptionArgs args)
        {
            var nowValue = args.GetCurrentValue();
            // Acts only when the old and new values differ, checking from both sides so that null
            // on either side works; e.g. 5 to 5 or null to null does nothing.
            if ((args.Value != null && !args.Value.Equals(nowValue)) || (nowValue != null && !nowValue.Equals(args.Value)))
            {
                var setcion = args.Instance.GetType().Name;
                var name = args.LocationName;
                // For Nullable<T>, the underlying T picks the text format, so a bool? true is
                // stored as '1'.
                if (args.Location.LocationType.IsGenericType && args.Location.LocationType.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    var type = args.Location.LocationType.GetGenericArguments()[0];
                    var value = SetValue(type, args.Value);
                    NorrarelSetting.Instance.Set(setcion, name, value);
                    args.ProceedSetValue();
                    return;
                }
                var v = SetValue(args.Location.LocationType, args.Value);
                NorrarelSetting.Instance.Set(setcion, name, v);
                args.ProceedSetValue();
            }
        }

        [OnLocationGetValueAdvice, MulticastPointcut(Targets = MulticastTargets.Property, Attributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public void OnValueGet(LocationInterceptionArgs args)
        {
            var o = args.GetCurrentValue();
            // Zero, false and null count as unset, so such properties are looked up in the
            // settings on every read.
            if (o == null || (o != null && o.Equals(GetDefaultValue(args.Location.LocationType))))
            {
                var setcion = args.Instance.GetType().Name;
                var name = args.LocationName;
                
                var value = NorrarelSetting.Instance.Get(setcion, name, null);
                
                if (args.Location.LocationType.IsGenericType && args.Location.LocationType.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    var type = args.Location.LocationType.GetGenericArguments()[0];
                    GetValue(type, args.SetNewValue, value);
                    args.ProceedGetValue();
                    return;
                }
                
                // If the stored text is missing or doesn't parse, the field keeps its value.
                GetValue(args.Location.LocationType, args.SetNewValue, value);
            }
            args.ProceedGetValue();
        }

        private string SetValue(Type type, object value)
        {
            if (type == typeof(bool))
            {
                if (true.Equals(value)) return "1";
                if (false.Equals(value)) return "0";
            }
            // Other values use their string form, and null becomes an empty string.
            return value + string.Empty;
        }

        private void GetValue(Type type, Action<object> setValue, string value)
        {
            if (type == typeof(string))
                setValue(value);
            if (type == typeof(int) && int.TryParse(value, out int v))
                setValue(v);
            if (type == typeof(bool))
            {
                if (value == "0")
                    setValue(false);
                if (value == "1")
                    setValue(true);
            }
        }

        private object GetDefaultValue(Type type)
        {
            if (!type.IsValueType)
                return null;
            return Activator.CreateInstance(type);
        }
    }
}
