/*
 * Imports harness libraries through the V5 library importer. A null library is replaced by a new
 * SchDataHarnessLibrary built with a null first argument and eHarnessLibrary, and two incoming
 * instruction codes are remapped before the base importer handles them.
 */
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExportHarness.Importers
{
    public class HarnessLibraryDataImporter : SchDataImporterLibraryV5
    {
        public HarnessLibraryDataImporter(ISchDataHarnessLibrary library, string fileName, ISchDataSerializer serializer, IDataModelEventHandler eventHandler)
            : base(library ?? new SchDataHarnessLibrary(null, Rt_Schematic.TObjectId.eHarnessLibrary), fileName, serializer, eventHandler)
        {
        }

        /// <summary>
        /// Library-component and IDA-cell instructions both become 106; every other instruction
        /// passes through unchanged.
        /// </summary>
        protected override byte SubstituteInstruction(byte instruction)
        {
            if (instruction == (byte)TSerializerInstruction.eLibComponentInstruction
                || instruction == (byte)TSerializerInstruction.eIdaCellInstruction)
            {
                return 106;
            }

            return instruction;
        }
    }
}
