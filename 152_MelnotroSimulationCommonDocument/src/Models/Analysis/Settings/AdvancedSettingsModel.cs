/*
 * Holds every advanced simulation setting: temperature and parameter sweeps, Monte Carlo runs and
 * tolerances, sensitivity, SPICE options and stress deratings. The constructor creates empty lists
 * but leaves each DefValueString property null. CopyTo writes this model's state into another
 * instance, giving each collection a new list. Copy pairs a blank instance with CopyTo.
 * AnalysisModelsConstructor.CreateAdvancedSettingsModel fills in the usual defaults.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.Data.Dimensional;
using Melnotro.Simulation.Common.DocumentViews.Helpers;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
	public class AdvancedSettingsModel
	{
		/// <summary>
		/// StartTemperature, StopTemperature, StepTemperature, SpiceRefNetName, DigitalSupplyVCC
		/// and DigitalSupplyVDD stay null here; CopyTo throws on any of them left null.
		/// </summary>
		public AdvancedSettingsModel()
		{
			Parameters = new List<SweepParameter>();
			Tolerances = new List<ToleranceParameter>();
			GlobalParameters = new List<GlobalParameter>();
			NsxGlobalParameters = new List<GlobalParameter>();
			SensitivityGroups = new List<SensitivityGroup>();
			SensitivityParameters = new List<SensitivityParameter>();
			SpiceOptions = new List<SpiceOption>();
			StressDeratings = new List<StressDerating>();
			AvailableParameters = new List<string>();
		}

		/// <summary>
		/// Every collection in dest is replaced with a new list of per-item copies, so editing
		/// dest's lists or the copied items leaves this model untouched. Items whose own Copy
		/// shares references still share them: SpiceOption info and values, and tolerance values.
		/// All fields are overwritten, so dest's earlier contents are lost.
		/// </summary>
		public void CopyTo(AdvancedSettingsModel dest)
		{
			dest.Parameters = Parameters.ConvertAll(x => x.Copy());
			dest.Tolerances = Tolerances.ConvertAll(x => x.Copy());
			dest.GlobalParameters = GlobalParameters.ConvertAll(x => x.Copy());
			dest.NsxGlobalParameters = NsxGlobalParameters.ConvertAll(x => x.Copy());
			dest.SensitivityGroups = SensitivityGroups.ConvertAll(x => x.Copy());
			dest.SensitivityParameters = SensitivityParameters.ConvertAll(x => x.Copy());
			dest.SpiceOptions = SpiceOptions.ConvertAll(x => x.Copy());
			dest.StressDeratings = StressDeratings.ConvertAll(x => x.Copy());
			// The strings are the same, but the list is new, so adding or removing names in dest
			// does not affect this model.
			dest.AvailableParameters = AvailableParameters.ToList();

			dest.TempSweep = TempSweep;
			dest.StartTemperature = StartTemperature.Copy();
			dest.StopTemperature = StopTemperature.Copy();
			dest.StepTemperature = StepTemperature.Copy();

			dest.Sweep = Sweep;

			dest.MonteCarlo = MonteCarlo;
			dest.NumberOfRuns = NumberOfRuns;
			dest.Distribution = Distribution;
			dest.Seed = Seed;

			dest.Sensitivity = Sensitivity;
			dest.SensitivityGroupDeviationsEnabled = SensitivityGroupDeviationsEnabled;
			dest.SensitivityCustomDeviationsEnabled = SensitivityCustomDeviationsEnabled;

			dest.IntegrationMethod = IntegrationMethod;
			dest.SpiceRefNetName = SpiceRefNetName.Copy();
			dest.DigitalSupplyVCC = DigitalSupplyVCC.Copy();
			dest.DigitalSupplyVDD = DigitalSupplyVDD.Copy();
			dest.OpenMode = OpenMode;
		}

		public AdvancedSettingsModel Copy()
		{
			// The new instance's empty lists and null values are all replaced by CopyTo, so it
			// ends up with no default data of its own.
			var res = new AdvancedSettingsModel();

			CopyTo(res);

			return res;
		}

		public bool TempSweep { get; set; }
		public DefValueString StartTemperature { get; set; }
		public DefValueString StopTemperature { get; set; }
		public DefValueString StepTemperature { get; set; }

		public bool Sweep { get; set; }
		public List<SweepParameter> Parameters { get; set; }
		public List<string> AvailableParameters { get; set; }

		public bool MonteCarlo { get; set; }
		public int NumberOfRuns { get; set; }
		public MonteCarloDistributionType Distribution { get; set; }
		public int Seed { get; set; }
		public List<ToleranceParameter> Tolerances { get; set; }
		public List<GlobalParameter> GlobalParameters { get; set; }
		public List<GlobalParameter> NsxGlobalParameters { get; set; }

		public bool Sensitivity { get; set; }
		public bool SensitivityGroupDeviationsEnabled { get; set; }
		public bool SensitivityCustomDeviationsEnabled { get; set; }
		public List<SensitivityGroup> SensitivityGroups { get; set; }
		public List<SensitivityParameter> SensitivityParameters { get; set; }

		public List<SpiceOption> SpiceOptions { get; set; }
		public IntegrationMethodType IntegrationMethod { get; set; }
		public DefValueString SpiceRefNetName { get; set; }
		public DefValueString DigitalSupplyVCC { get; set; }
		public DefValueString DigitalSupplyVDD { get; set; }
		public List<StressDerating> StressDeratings { get; set; }
		public AdvancedSettingsOpenMode OpenMode { get; set; }
	}
}
