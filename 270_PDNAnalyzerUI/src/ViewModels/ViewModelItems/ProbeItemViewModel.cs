/*
 * Presents one probe result for display: its kind, measured object, formatted value, and short and
 * full descriptions built from repository coordinate and unit conversions. Single probes show
 * their own value, while difference probes show the first child's value minus the second's. The
 * descriptions are cached on first read. ChangeUnits clears them and raises notifications so
 * bindings re-read after a unit switch.
 */
using System;
using System.Text;
using Melnotro.Data.Dimensional;
using PDNAnalyzer.Contracts.Converters;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Converters;
using System.Globalization;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Properties;
using Resource = PDNAnalyzer.UI.Properties.Resource;

namespace PDNAnalyzer.UI.ViewModels.ViewModelItems
{
    public class ProbeItemViewModel : ViewModelBase
    {
        private string shortDescription;
        private string fullDescription;
        private readonly IPDNARepository repository;
        public ProbeItemViewModel(IProbeDescription model, IPDNARepository repository)
        {
            this.Model = model;
            this.repository = repository;
        }

        public IProbeDescription Model { get; }

        /// <summary>
        /// Built from the title, which already contains Value, plus the details. The text stays as
        /// first computed until ChangeUnits resets the field.
        /// </summary>
        public string FullDescription => fullDescription ??= GetDescriptionTitle() + Environment.NewLine + GetDescriptionDetails();

        /// <summary>
        /// Cached separately from FullDescription; the cached text is kept until ChangeUnits
        /// clears it.
        /// </summary>
        public string ShortDescription => shortDescription ??= GetDescriptionDetails();
        public string Type => Model.Type == ProbeKind.Single ? Resource.PDNAnalyzer_Probe_SingleType : Resource.PDNAnalyzer_Probe_DifferenceType;
        /// <summary>
        /// A via probe shows the via-current text whatever its object kind. Otherwise only
        /// VoltageDrop gives the voltage text, and every other kind gets the density text.
        /// </summary>
        public string Object => Model.IsViaProbe ? Resource.PDNAnalyzer_Probe_ViaCurrent :
            (Model.ObjectKind != MeshKind.VoltageDrop ? Resource.PDNAnalyzer_Probe_ObjectDensityType : Resource.PDNAnalyzer_Probe_ObjectVoltageType);
        public bool IsSelected { get; set; }
        public string Value
        {
            get
            {
                if (Model.Type == ProbeKind.Single)
                {
                    return ConvertValue(Model.ObjectKind, Model.IsViaProbe, Model.Value);
                }
                else
                {
                    // Any type other than Single is treated as a difference. With fewer than two
                    // children, it falls back to the model's own value.
                    var probesValues = Model.GetChildItems();
                    if (probesValues.Length < 2)
                    {
                        return ConvertValue(Model.ObjectKind, Model.IsViaProbe, Model.Value);
                    }

                    var rValue = probesValues[0];
                    var lValue = probesValues[1];

                    // The first child minus the second, with extra children ignored. For example,
                    // child values 1.20 and 1.05 give about 0.15 before formatting.
                    var diff = rValue.Value - lValue.Value;
                    return ConvertValue(Model.ObjectKind, Model.IsViaProbe, diff);
                }
            }
        }

        private string ConvertValue(MeshKind meshKind, bool isViaProbe, double value)
        {
            if (isViaProbe)
            {
                return new ElectricCurrentValue(value, ElectricCurrentUnit.Ampere).ToString();
            }
            if(meshKind == MeshKind.VoltageDrop)
            {
                // Rounded to three decimals, so 0.12345 becomes 0.123 before formatting.
                return new ElectricVoltageValue(Math.Round(value, 3), ElectricVoltageUnit.Volt).ToString();
            }
            // The unit system is read from the repository on each call, so a later unit switch
            // changes the result. "mil" selects A/mil², and anything else selects A/mm².
            var unitSystem = string.Equals(repository.GetBoardUnitSystemDesignator(), "mil") ? CurrentDensityUnit.APerMil2 : CurrentDensityUnit.APerMM2;
            return new CurrentDensityValueConverter().Convert(new object[] { value, unitSystem}, null, "Round", CultureInfo.CurrentCulture).ToString();
        }
        private string GetDescriptionTitle()
        {
            // Stays empty for a probe type or object kind not matched below, leaving just a space
            // before the value.
            string description = string.Empty;
            switch (Model.Type)
            {
                default:
                    break;
                case ProbeKind.Single:
                    if (Model.ObjectKind == MeshKind.CurrentDensity)
                    {
                        description = Resource.PDNAnalyzer_ProbeDescriptionTitle_SingleCurrentDensity;
                    }

                    if (Model.ObjectKind == MeshKind.VoltageDrop)
                    {
                        description = Resource.PDNAnalyzer_ProbeDescriptionTitle_SingleVoltageDrop;
                    }

                    break;

                case ProbeKind.Diff:
                    if (Model.ObjectKind == MeshKind.CurrentDensity)
                    {
                        description = Resource.PDNAnalyzer_ProbeDescriptionTitle_DiffCurrentDensity;
                    }

                    if (Model.ObjectKind == MeshKind.VoltageDrop)
                    {
                        description = Resource.PDNAnalyzer_ProbeDescriptionTitle_DiffVoltageDrop;
                    }

                    break;
            }

            return description+ " " + Value;
        }
        private string GetDescriptionDetails()
        {
            switch (Model.Type)
            {
                default:
                    // Null for any other type; FullDescription then ends with its newline and no
                    // details.
                    return null;

                case ProbeKind.Single:
                    // Model coordinates are mapped to local coordinates first, then each axis is
                    // converted for display.
                    var localPoint = repository.ConvertToLocalCoordinate(Model.X, Model.Y);
                    return $"x: {repository.ConvertCoordinate(localPoint.X)}, y: {repository.ConvertCoordinate(localPoint.Y)}, Layer: {Model.Layer.Name}, Net: {Model.Net}";

                case ProbeKind.Diff:
                    var result = new StringBuilder();
                    var children = Model.GetChildItems();
                    // One numbered line per child, joined by newlines with none after the last.
                    // Each line uses the child's object kind but the parent's via flag.
                    for (int i = 0; i < children.Length; i++)
                    {
                        var child = children[i];
                        var point = repository.ConvertToLocalCoordinate(child.X, child.Y);
                        result.Append($"{i + 1}. Value: {ConvertValue(child.ObjectKind, Model.IsViaProbe, child.Value)}," +
                                      $" x: {repository.ConvertCoordinate(point.X)}, y: {repository.ConvertCoordinate(point.Y)}," +
                                      $" Layer: {child.Layer.Name}, Net: {child.Net}");

                        if (i != children.Length - 1)
                        {
                            result.Append(Environment.NewLine);
                        }
                    }
                    return result.ToString();
            }
        }

        /// <summary>
        /// Value is not cached, so it only needs a notification. Each description field is nulled
        /// before its notification so the binding re-reads freshly built text.
        /// </summary>
        public void ChangeUnits()
        {
            OnPropertyChanged(nameof(Value));
            shortDescription = null;
            OnPropertyChanged(nameof(ShortDescription));
            fullDescription = null;
            OnPropertyChanged(nameof(FullDescription));
        }
    }
}
