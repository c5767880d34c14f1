/*
 * Exposes one stackup layer to the PCB side by reading values from a wrapped LayerData and its
 * property dictionary and converting them to the text and integer forms ILayerInfo asks for. The
 * layer number and PCB layer id are not known at construction; PcbLayerStackInfo sets them through
 * the internal setters right after creating the object. Missing properties give an empty string or
 * zero instead of an error.
 */
using Melnotro.Data.Dimensional;

using Basic;
using Melnotro.LayerStackManager.Component.Converters;
using Melnotro.LayerStackManager.UI.Converters;

using Rt_LayerStackManager.Interfaces;

namespace Melnotro.LayerStackManager.Module.PcbIntegration.Providers.Models
{
    public class PcbLayerInfo : ILayerInfo
    {
        private readonly LayerData layer;
        /// <summary>
        /// Null for non-electrical layers, which get no number; GetState_Number then returns an
        /// empty string.
        /// </summary>
        private int? number; 
        private TV7_Layer pcbLayerId;

        public PcbLayerInfo(LayerData layer)
        {
            this.layer = layer;
        }

        internal void SetLayerNumber(int layerNum) => this.number = layerNum;

        internal LayerData GetLayerData() => this.layer;

        internal void SetPcbLayerId(TV7_Layer layerId) => this.pcbLayerId = layerId;

        public string GetState_GUID() => Helper.ToPCBString(this.layer.Id);

        public TV7_Layer GetState_Id() => this.pcbLayerId;

        public string GetState_Number() => !this.number.HasValue ? string.Empty : this.number.Value.ToString();

        public string GetState_Name() => this.layer.Name;

        public bool GetState_Enabled() => this.layer.IsEnabled;

        public string GetState_Material()
        {
            if (this.layer.Properties.ContainsKey("Material"))
            {
              // A key that is present with a null value yields null rather than an empty string.
              return  this.layer.Properties["Material"]?.ToString();
            }

            return string.Empty;
        }

        public int GetState_Thickness()
        {
            if (this.layer.Properties.ContainsKey("Thickness"))
            {
                string thickness;

                // Both stored forms end up as text and go through LengthValue.TryParse, so a
                // LengthValue is formatted with short units and parsed back before conversion;
                // unparsable text gives 0, as does a missing key.
                object value = this.layer.Properties["Thickness"];
                if (value is LengthValue)
                {
                    var lengthValue = (LengthValue)value;

                    thickness = lengthValue.ToString(null, new DimPreferences(DimProfile.ShortUnits));
                }
                else
                {
                    thickness = this.layer.Properties["Thickness"].ToString();
                }

                if (!LengthValue.TryParse(thickness, out var length))
                {
                    return 0;
                }

                return Helper.ToPCBCoords(length);
            }

            return 0;
        }

        public string GetState_DielectricConstant()
        {
            if (this.layer.Properties.ContainsKey("DielectricConstant"))
            {
                return this.layer.Properties["DielectricConstant"]?.ToString();
            }

            return string.Empty;
        }

        public string GetState_CustomProperty(string propertyName)
        {
            // Unlike the fixed-name getters, this one also tolerates a null property dictionary.
            if (this.layer.Properties?.ContainsKey(propertyName) != true)
            {
                return string.Empty;
            }

            return this.layer.Properties[propertyName]?.ToString();
        }

        public string GetState_TypeId() => Helper.ToPCBString(this.layer.TypeId);

    public string GetState_Weight()
        {
            var weight = string.Empty;

            if (this.layer.Properties.ContainsKey("Weight"))
            {
                object value = this.layer.Properties["Weight"];
                // A MassValue, or text that parses as one, goes through WeightToStringConverter so
                // the switch below sees the converter's text; text that does not parse is kept as
                // stored.
                if (value is MassValue)
                {
                    var converter = new WeightToStringConverter();

                    weight = (string)converter.Convert((MassValue)value, null, null, null);
                }
                else
                {
                    weight = this.layer.Properties["Weight"].ToString();
                    if (MassValue.TryParse(weight, out var weightValue))
                    {
                        var converter = new WeightToStringConverter();
                        weight = (string)converter.Convert(weightValue, null, null, null);
                    }
                }

                // Only these four texts are rewritten as fractions, e.g. "0.5oz" becomes "1/2oz";
                // any other text passes through unchanged.
                switch (weight)
                {
                    case "0.125oz":
                        weight = "1/8oz";
                        break;

                    case "0.25oz":
                        weight = "1/4oz";
                        break;

                    case "0.33oz":
                        weight = "1/3oz";
                        break;

                    case "0.5oz":
                        weight = "1/2oz";
                        break;
                }
            }

            return weight;
        }
    }
}
