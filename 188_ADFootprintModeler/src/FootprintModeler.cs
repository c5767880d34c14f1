/*
 * Exposes one COM-visible entry point that turns a package type name, a parameter string and an
 * output path into a STEP file. CreateStepModel picks a modeler for the type name, passes it the
 * parameter string and path, and returns that modeler's result. Any exception raised while
 * choosing or running the modeler is caught and reported only as false.
 */
using System;
using System.Runtime.InteropServices;
using ADFootprintModeler.Modeler;

namespace ADFootprintModeler
{
	/// <summary>
	/// The fixed Guid gives COM clients a stable class identifier for this type.
	/// </summary>
	[Guid("5205AFE6-2B68-408C-86C5-5AA615C3A955")]
	[ComVisible(true)]
	public class FootprintModeler
	{
		public FootprintModeler()
		{
		}

		private IModeler CreateModeler(string modelType)
        {
			// Matching is exact and case-sensitive, so "bga" or "BGA " fall to the default case.
			// "SOIC" and "SOP/TSOP" share one modeler, and any unlisted name builds a PLCC model.
			switch (modelType)
			{
				case "SOIC":
				case "SOP/TSOP":
					return new SOICModeler();
                case "PQFP":
                    return new PQFPModeler();
                case "BGA":
                    return new BGAModeler();
                case "CHIP":
                    return new ChipModeler();
                case "SON":
                    return new SONModeler();
                case "QFN":
                    return new QFNModeler();
                case "PQFN":
                    return new PQFNModeler();
                case "DPAK":
                    return new DPAKModeler();
                case "SOJ":
                    return new SOJModeler();
                case "CAPAE":
                    return new CAPAEModeler();
                case "PLCC":
                    return new PLCCModeler();
                case "MOLDED":
                    return new MoldedModeler();
                case "SOT23":
                    return new SOT23Modeler();
                case "PSON":
                    return new PSONModeler();
                case "SOT223":
                    return new SOT223Modeler();
                case "SOT143/343":
                    return new SOT143_343Modeler();
                case "SODFL":
                    return new SODFLModeler();
                case "SOTFL":
                    return new SOTFLModeler();
                case "Chip Array":
                    return new ChipArrayModeler();
                case "SOT89":
                    return new SOT89Modeler();
                case "LCC":
                    return new LCCModeler();
                case "BQFP":
                    return new BQFPModeler();
                case "DFN":
                    return new DFNModeler();
                case "LGA":
                    return new LGAModeler();
                case "CQFP":
                    return new CQFPModeler();
                case "CFP":
                    return new CFPModeler();
                case "QFN-2ROW":
                    return new QFN2ROWModeler();
                case "MELF":
                    return new MELFModeler();
                case "WIRE WOUND":
                    return new WireWoundModeler();
					case "DIP":
						return new DIPModeler();
				default:
					return new PLCCModeler();
			}
        }

        public bool CreateStepModel(string modelType, string parameter, string fileName)
        {
            // A false result from the modeler and any exception both end as false, with no further
            // detail passed back to the caller.
            try
            {
                IModeler modeler = CreateModeler(modelType);

                if (modeler == null)
                    return false;

                return modeler.CreateStepModel(parameter, fileName);
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
