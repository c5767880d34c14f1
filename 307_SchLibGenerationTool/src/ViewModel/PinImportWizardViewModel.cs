/*
 * Supplies the pin import wizard with its selectable pin properties and checks imported cell
 * values. Properties come from the PinProperty enum without Undefined, keyed by localized name
 * with the enum's integer as value. A value is checked by applying it to a scratch Pin through
 * PinFillHelper.
 */
using SchLibGenerationTool.Common;
using SchLibGenerationTool.Import.ViewModel;
using SchLibGenerationTool.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SchLibGenerationTool.ViewModel
{
    public class PinImportWizardViewModel : ImportWizardViewModel
    {
        /// <summary>
        /// One scratch Pin shared by all instances; it only receives trial values, and its state is
        /// never read back.
        /// </summary>
        private static readonly Pin ValidetePin = new();
        public PinImportWizardViewModel(string inputData) : base(inputData) { }

        protected override Dictionary<string, int> GetProperties()
        {
            return Enum.GetValues(typeof(PinProperty)).OfType<PinProperty>().Where(m=>m != PinProperty.Undefined)
                .ToDictionary(m => m.GetLocalizedEnumName(), m=> (int)m);
        }

        protected override bool IsValid(int propertyIndex, string value)
        {
            return PinFillHelper.SetPinValue(ValidetePin, (PinProperty) propertyIndex, value);
        }
    }
}
