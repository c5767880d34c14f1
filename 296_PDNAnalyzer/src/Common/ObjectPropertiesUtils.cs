/*
 * Builds a map from display name to value for an object's public properties, keeping only those
 * with a DisplayNameAttribute. Values are turned into engineering-unit strings when a
 * ParameterTypeAttribute gives their kind.
 */
using PDNA.Common;
using PDNA.DataModel;
using System.ComponentModel;
using System.Reflection;

namespace PDNAnalyzer.Common
{
    public static class ObjectPropertiesUtils
    {
        public static Dictionary<string, object> GetDisplayableProperties(object obj)
        {
            Dictionary<string, object> displayableProperties = new Dictionary<string, object>();

            PropertyInfo[] properties = obj.GetType().GetProperties();

            foreach (var property in properties)
            {
                // Every getter runs before its attributes are checked, so a getter that throws
                // fails the whole call even for a property that would be skipped.
                object value = property.GetValue(obj, null);
                object[] attributes = property.GetCustomAttributes(true);

                // Check if the property has the DisplayNameAttribute
                foreach (var attribute in attributes)
                {
                    if (attribute is DisplayNameAttribute displayAttr)
                    {
                        // The switch unboxes value as double, so a property tagged Voltage,
                        // Current, Resistance, Power or Percentage must hold a double or an
                        // InvalidCastException follows. Any other parameter type keeps its raw
                        // value.
                        var paramType = attributes.FirstOrDefault(x => x is ParameterTypeAttribute) as ParameterTypeAttribute;
                        if (paramType != null)
                        {
                            value = paramType.ParameterType switch
                            {
                                PDNA.DataModel.ParameterType.Voltage => ((double)value).ToEngineerVoltageString(),
                                PDNA.DataModel.ParameterType.Current => ((double)value).ToEngineerCurrentString(),
                                PDNA.DataModel.ParameterType.Resistance => ((double)value).ToEngineerResistanceString(),
                                PDNA.DataModel.ParameterType.Power => ((double)value).ToEngineerPowerString(),
                                PDNA.DataModel.ParameterType.Percentage => ((double)value).ToPercentString(),
                                _ => value,
                            };
                        }

                        // Two properties with the same display name make Add throw an
                        // ArgumentException.
                        displayableProperties.Add(displayAttr.DisplayName, value);
                    }
                }
            }
            return displayableProperties;
        }
    }
}
