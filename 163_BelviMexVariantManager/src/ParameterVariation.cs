/*
 * Holds one parameter override for a component variant: a parameter name and a varied value that
 * may be a formula, plus a pending name and value and two flags that are only stored and returned.
 * The value is evaluated through the owning ComponentVariation's CalculateFormula. It round-trips
 * through the "ParameterName" and "VariantValue" keys of a string dictionary.
 */
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using BelviMex.VariantManager.Adapters;
using BelviMex.VariantManager.Utils;
using RT_Workspace;
using System.Collections.Generic;

namespace BelviMex.VariantManager
{
    public class ParameterVariation : DMObjectAdapter, IParameterVariation, IDMObject
    {
        private string parameterName;
        private string variantValue;
        /// <summary>
        /// These pending fields are only stored and returned, and the copy constructor does not
        /// carry them over.
        /// </summary>
        private string newParameterName;
        private string newVariantValue;
        /// <summary>
        /// This flag is only stored and returned here and has no effect inside this class.
        /// </summary>
        private bool calculatingFormula = false;
        private bool used = false;

        public override string DM_LongDescriptorString()
        {
            return this.parameterName + "=" + this.variantValue;
        }
        public override int DM_ImageIndex()
        {
            return 24;
        }
        public override IDocument DM_OwnerDocument()
        {
            return null;
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.IDM_VARIANT_OBJECT;
        }
        public string DM_ParameterName()
        {
            return this.parameterName;
        }
        public string DM_VariedValue()
        {
            return this.variantValue;
        }
        public string DM_NewParameterName()
        {
            return this.newParameterName;
        }
        public string DM_NewVariedValue()
        {
            return this.newVariantValue;
        }
        public void DM_SetParameterName(string value)
        {
            this.parameterName = value;
        }
        public void DM_SetVariedValue(string value)
        {
            this.variantValue = value;
        }
        public void DM_SetNewParameterName(string value)
        {
            this.newParameterName = value;
        }
        public void DM_SetNewVariedValue(string value)
        {
            this.newVariantValue = value;
        }
        /// <summary>
        /// The cast needs the variation to be a ComponentVariation, and any other
        /// IComponentVariation throws InvalidCastException. The value is treated as a formula, so a
        /// plain value is passed through CalculateFormula in the same way.
        /// </summary>
        public string DM_CalculatedValue(IComponent component, IComponentVariation componentVariation)
        {
            return ((ComponentVariation)componentVariation).CalculateFormula(this.variantValue, component);
        }
        public bool DM_CalculatingFormula()
        {
            return this.calculatingFormula;
        }
        public void DM_SetCalculatingFormula(bool value)
        {
            this.calculatingFormula = value;
        }
        public void DM_SetState_Used()
        {
            this.used = true;
        }

        public void DM_SetState_NotUsed()
        {
            this.used = false;
        }

        public bool DM_Used()
        {
            return this.used;
        }
        public ParameterVariation()
        { }
        /// <summary>
        /// Copies only the name and the varied value. The pending values and both flags keep their
        /// defaults.
        /// </summary>
        public ParameterVariation(IParameterVariation parameterVariation)
        {
            this.parameterName = parameterVariation.DM_ParameterName();
            this.variantValue = parameterVariation.DM_VariedValue();
        }
        /// <summary>
        /// Keys missing from the string leave the matching field unchanged.
        /// </summary>
        public void Import_FromParameters(string parameters)
        {
            var paramValues = ParameterUtils.ParseParametersStateString(parameters);
        
            ParameterUtils.Process(paramValues, "ParameterName", this.DM_SetParameterName);
            ParameterUtils.Process(paramValues, "VariantValue", this.DM_SetVariedValue);
        }

        /// <summary>
        /// Null fields are written as null entries, so an export always contains both keys.
        /// </summary>
        public void Export_ToParameters(Dictionary<string, string> parameters)
        {
            parameters["ParameterName"] = this.DM_ParameterName();
            parameters["VariantValue"] = this.DM_VariedValue();
        }
    }
}
