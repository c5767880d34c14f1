/*
 * Presents one violation as text: a mesh or via label, its value formatted for the violation type,
 * and its X/Y location converted to the board's unit system. Description is rebuilt on every read,
 * so ChangeUnits only has to raise the notification.
 */
using System;
using System.Globalization;
using System.Windows;
using Melnotro.Data.Dimensional;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Violations;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Converters;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using Resource = PDNAnalyzer.UI.Properties.Resource;

namespace PDNAnalyzer.UI.ViewModels.ViewModelItems
{
    public class ViolationItemViewModel : ViewModelBase
    {
        private readonly IPDNARepository repository;

        public ViolationItemViewModel(IPDNARepository repository, IViolationDataModel violation)
        {
            this.repository = repository;
            Model = violation;
        }

        public IViolationDataModel Model { get; }

        public ViolationType ViolationType => Model.ViolationType;

        public string LayerName => Model.LayerName;

        public string Description => ComposeDescription();

        public void ChangeUnits()
        {
            OnPropertyChanged(nameof(Description));
        }
        /// <summary>
        /// Voltage drop is rounded to three decimals in volts. Current density uses A/mil² when the
        /// board unit system is "mil" and A/mm² otherwise, and via current is in amperes. Any other
        /// type prints the raw number in invariant culture.
        /// </summary>
        private string ConvertValue(ViolationType violationType, double value)
        {
            switch (violationType)
            {
                case ViolationType.VoltageDrop:
                    return new ElectricVoltageValue(Math.Round(value, 3), ElectricVoltageUnit.Volt).ToString();

                case ViolationType.CurrentDensity:
                    var unitSystem = string.Equals(repository.GetBoardUnitSystemDesignator(), "mil") ? CurrentDensityUnit.APerMil2 : CurrentDensityUnit.APerMM2;
                    return new CurrentDensityValueConverter().Convert(new object[] { value, unitSystem }, null, "Round", CultureInfo.CurrentCulture).ToString();

                case ViolationType.ViaCurrent:
                    return new ElectricCurrentValue(value, ElectricCurrentUnit.Ampere).ToString();

                default:
                    return value.ToString(CultureInfo.InvariantCulture);
            }
        }
        private string ComposeDescription()
        {
            // Only a true IsMeshViolation selects the mesh label; any other value gives the via
            // label.
            string violation = (Model.IsMeshViolation == true) ? Resource.PDNAnalyzer_ViolationDescriptionMesh : Resource.PDNAnalyzer_ViolationDescriptionVia;
            // Both coordinates are printed with two decimals after unit conversion.
            return $"{violation} ({ConvertValue(ViolationType, Model.Value)}) {Resource.PDNAnalyzer_ViolationDescription2} {ConvertCoordinate(Model.X):F2}/{ConvertCoordinate(Model.Y):F2}";
        }
        private double ConvertCoordinate(double coordinate)
        {
            if (string.Equals(repository.GetBoardUnitSystemDesignator(), "mil"))
            {
                // The coordinate is cast to int first, truncating toward zero, so 1234.9 converts
                // as 1234.
                return Contracts.Helpers.MathHelper.CoordToMils((int)coordinate);
            }

            return Contracts.Helpers.MathHelper.CoordToMMs((int)coordinate);
        }
    }
}
