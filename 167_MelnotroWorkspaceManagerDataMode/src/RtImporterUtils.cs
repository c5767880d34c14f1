/*
 * Locates two importer server modules through the global client and uses them to classify files
 * for import. ImporterManagerServer and PCADImporterServer look a module up by name, start it if
 * it is absent, and look it up again. IsImporterFileExt checks an extension against a fixed list.
 * IsPCADASCII16Netlist asks the PCAD importer to parse a file and reports whether it is a netlist.
 */
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal static class RtImporterUtils
    {
        /// <summary>
        /// Returns null when there is no client, or when the module cannot be started or still does
        /// not resolve to the expected interface after starting. An already loaded module is reused
        /// without being started again.
        /// </summary>
        public static RT_Importer.IImporterManager_ServerInterface ImporterManagerServer()
        {
            IClient client = DXP.GlobalVars.Client;
            if (client == null)
            {
                return null;
            }
            if (client.GetServerModuleByName("ImporterManager") is RT_Importer.IImporterManager_ServerInterface result)
            {
                return result;
            }
            if (client.StartServer("ImporterManager"))
            {
                result = client.GetServerModuleByName("ImporterManager") as RT_Importer.IImporterManager_ServerInterface;
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        public static bool IsImporterFileExt(string fileExt)
        {
            if (string.IsNullOrEmpty(fileExt))
            {
                return false;
            }

            // The first character is dropped on the assumption that it is the dot. The rest is
            // upper-cased and wrapped in semicolons, so ".pcb" becomes ";PCB;".
            string entry = $";{fileExt.Substring(1, fileExt.Length - 1).ToUpper()};";

            // The semicolons on both sides stop partial matches. ";D;" matches only the D entry,
            // not the DSN or DDB entries.
            return ";PCB;SCH;LIA;LIB;BRD;ALG;CSA;CPA;CDI;CKT;CSPRJPCB;CSPCBDOC;CSSCHDOC;LBR;EGSCH;EGBRD;EPF;LMC;EXPPCB;PDB;CEL;DAT;PRJ;MDXPRJ;1;MAX;DSN;DBC;ASC;OLB;D;DDB;PRO;KICAD_PCB;LLB;C;P;PCF;FTF;EDS;EDF;".IndexOf(entry) >= 0;
        }

        /// <summary>
        /// Uses the same lookup, start and lookup-again sequence as ImporterManagerServer, but for
        /// the PCAD importer module.
        /// </summary>
        public static RT_Importer_PCAD.IPCADImporter_ServerInterface PCADImporterServer()
        {
            IClient client = DXP.GlobalVars.Client;
            if (client == null)
            {
                return null;
            }
            if (client.GetServerModuleByName("LoadPCADPCB") is RT_Importer_PCAD.IPCADImporter_ServerInterface result)
            {
                return result;
            }
            if (client.StartServer("LoadPCADPCB"))
            {
                result = client.GetServerModuleByName("LoadPCADPCB") as RT_Importer_PCAD.IPCADImporter_ServerInterface;
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        public static bool IsPCADASCII16Netlist(string aFilePath)
        {
            RT_Importer_PCAD.IPCADImporter_ServerInterface importerServer = PCADImporterServer();
            if (importerServer == null)
            {
                return false;
            }
            RT_Importer_PCAD.IPCADImporter_AsciiFile asciiFile = importerServer.ConstructAsciiFile(aFilePath);
            // The finally block hands the parsed file back to the server whether or not
            // Get_FileType throws. The destroy call runs even when construction returned null.
            try
            {
                return asciiFile != null && asciiFile.Get_FileType() == RT_Importer_PCAD.TAsciiFileType.eAsciiFileType_NETLIST;
            }
            finally
            {
                importerServer.DestroyAsciiFile(ref asciiFile);
            }
        }
    }
}
