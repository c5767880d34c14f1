using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Melnotro.BOM.Schema;
using Melnotro.Dxp.Classes;
using EDP;
using RT_Workspace;

namespace Melnotro.BOM.Transforms
{
    public class HarnessWiringTransform : IBomSchemaTransform
    {
        public static IBomSchemaTransform Default => new HarnessWiringTransform();

        public IBomSchema TransformSchema(IBomSchema schema)
        {
            //There are cases where wiring harness component have calculated quantity value
            //For such cases, the quantity parameter should be converted to 'As Required' string
            foreach (var component in schema.Components.Where(IsHarnessWiringComponent))
            {
                ReplaceQuantityParameter(component);
            }

            // A group qualifies only if it has a Length parameter and every member is a
            // harness-type component, so mixed groups keep their numeric quantity.
            foreach (var harnessGroup in schema.Components.OfType<IBomGroup>().Where(this.IsHarnessWiringComponent))
            {
                //length parameter summation
                var lengthString = CalculateTotalLengthValue(harnessGroup.Components);

                SetBomParameter(harnessGroup, "Length", lengthString);

                //There are cases where wiring harness component have calculated quantity value
                //AND cases where the quantity parameter is 'As Required'
                //For such cases, the quantity parameter should be converted to 'As Required' string
                ReplaceQuantityParameter(harnessGroup);
            }

            return schema;
        }

        private bool IsHarnessWiringComponent(IBomGroup componentsGroup)
        {
            if(componentsGroup.Parameters.Contains("Length"))
            {
                return componentsGroup.Components.All(IsHarnessWiringComponent);
            }

            return false;
        }

        private static bool IsHarnessWiringComponent(IBomComponent component)
        {
            return component.HarnessObjectType switch
            {
                THarnessObjectType.eObjType_Harness or
                THarnessObjectType.eObjType_HarnessConnector or
                THarnessObjectType.eObjType_SplicedWire => true,
                _ => false
            };
        }

        /// <summary>
        /// Lengths are added without converting units, and the first member's unit labels the
        /// total. For example, "10 mm" and "5 mm" give "15mm".
        /// </summary>
        private string CalculateTotalLengthValue(IEnumerable<IBomComponent> components)
        {
            var totalLength = 0.0d;
            string? unit = null;
            // Assumes every member has a Length string value.
            foreach (var lengthStr in components.Select(cmp => cmp.Parameters.StrValue["Length"]))
            {
                var (length, lengthUnit) = SplitValueAndUnit(lengthStr);
                totalLength += length;
                if (unit == null)
                {
                    unit = lengthUnit;
                }
            }

            // The invariant culture keeps the decimal separator a dot whatever the server locale.
            return $"{totalLength.ToStringNetFx(CultureInfo.InvariantCulture)}{unit}";
        }

        private (double value,string unit) SplitValueAndUnit(string lengthStr)
        {
            // Counts the leading run of digits and dots. For "12.5 mm" that gives "12.5" and the
            // unit "mm".
            int i = 0;
            foreach (char c in lengthStr)
            {
                if (!c.IsDigitOrDot())
                    break;
                i++;

            }
            string valueString =lengthStr.Substring(0, i);
            string unit = lengthStr.Substring(i);
            // A failed parse leaves the value at 0, so an unparsable length adds nothing to the
            // total.
            double.TryParse(valueString, NumberStyles.Number, CultureInfo.InvariantCulture, out double value);
            return (value, unit.Trim());
        }

        private void SetBomParameter<T>(IBomComponent component, string name, T value)
        {
            // The parameter source comes from the catalog item's supply info, so CatalogItem must
            // not be null.
            component.Parameters.SetParameter(name, value, component.CatalogItem.SupplyInfo.ParameterSource);
        }

        /// <summary>
        /// The placed 'Wire_To_Board' or 'Wire_To_Board_Header' and 
        /// 'Wire_To_Wire_Connector' or 'Wire_To_Wire_Connector_Header'
        /// symbols should not have a quantity, as displaying a number doesn't make sense.
        /// </summary>
        /// <param name="component">Component to fix</param>
        public void ReplaceQuantityParameter(IBomComponent component)
        {
            if (component.Parameters.TryGet("Quantity", out var quantityParameter))
            {
                // The original is removed before the override is added, presumably so there is no
                // clash on the name. The override wraps the old parameter instead of discarding
                // it.
                component.Parameters.Remove("Quantity");
                component.Parameters.Add(new StringOverrideBomParameter(quantityParameter, "As Required"));
            }
        }
    }
}
