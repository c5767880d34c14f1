/*
 * Exports a schematic library or a whole project into a new Dratatia design object and writes it
 * to aFileName. In each path the version is set before the exporter is created, and Save runs only
 * after the export finishes.
 */
namespace Melnotro.Importers.Dratatia
{
    using Melnotro.Importers.Dratatia.Utils;

    public static class ExportInterface
    {
        public static void ExportLibrary(Rt_Schematic.ISch_Lib aSchLib, string aFileName, int aDratatiaVersion, ref string aResults)
        {
            DboDesign.TDboDesign dbo = new DboDesign.TDboDesign(aFileName, null, 0, null);
            dbo.DratatiaVersion = aDratatiaVersion;
            SCHLibraryExport.TSCHLibraryExporter libExport = new SCHLibraryExport.TSCHLibraryExporter(dbo, aSchLib);
            libExport.RunExport();
            // Appends pipe-separated key=value pairs after any existing text. For components X and
            // Y on an empty string, the result is "ExportedComponentCount=2 | LibReference_0=X |
            // LibReference_1=Y".
            if (!string.IsNullOrEmpty(aResults))
            {
                aResults += " | ";
            }

            aResults += "ExportedComponentCount=" + libExport.ExportedComponents.Count.ToString();
            for (int i = 0; i < libExport.ExportedComponents.Count; i++)
            {
                aResults += " | LibReference_" + i.ToString() + "=" + libExport.ExportedComponents[i];
            }

            dbo.Save();


        }

        public static void ExportSchematic(RT_Workspace.IProject aProject, string aFileName, int aDratatiaVersion)
        {
            DboDesign.TDboDesign dbo = new DboDesign.TDboDesign(aFileName, null, 0, null);
            dbo.DratatiaVersion = aDratatiaVersion;

            // The project exporter is disposed before the design is saved.
            using (SCHSheetExport.TSCHProjectExporter schProjExport = new SCHSheetExport.TSCHProjectExporter(dbo, aProject))
            {
                schProjExport.RunExport();
            }
            dbo.Save();


        }
    }
}
