using System;
using System.Linq;
using DXP;
using DXP.DNSEventSystems;

namespace Melnotro.WorkspaceManager.DataModel
{
    public static class RtCamUtils
    {
        /// <summary>
        /// This routine builds a parameter string to be passed to RunProcess routine given the general parameters that need to be passed.
        /// Note: This routine uses official FABOUT numbers. (There is no mapping needed from OUPUT numbers to FABOUT numbers)
        /// </summary>
        /// <param name="aSetName">set name e.g. IPC-D-356 NetList</param>
        /// <param name="aActualFolder">path of the current output job</param>
        /// <param name="aDefaultFolderName">Default Output job name (probably same as current document)</param>
        /// <param name="aSeparateFolder">true if each NC drill plated/non-plated holes are to have there own separate files</param>
        /// <param name="aFileName">Name of the current document</param>
        /// <param name="aDocumentPath">Path of the current document</param>
        /// <param name="aGeneratedDocuments">result... list of documents that where geerated... (Not to be confused with the list of documents that are supposed to be generated... should mostly end up being identical...)</param>
        /// <param name="aParams">list of parameters written to this string</param>
        public static string BuildParameters(int aCategory, string aSetName, string aActualFolder, string aDefaultFolderName, bool aSeparateFolder, 
                                             string aFileName, string aDocumentPath, RT_ClientServerInterface.IServerDocument aServerDocument,
                                             TStringList aGeneratedDocuments, string aParams)
        {
            var lResult = String.Empty;
            ParametersBuilder lFabOutputBuilder = null;

            // Create the correct parameter builder depending on which server the FabOut belongs to i.e. CylelorPCB/PCADPCB
            // then create the appropriate szParameter string.
            TCylelorFabOut2CAMtastic lCylelorFabOut = RtCamUtils.TCylelorFabOut2CAMtastic.eNoCylelor_Output;
            TPCADFabOut2CAMtastic lPCADFabOut = TPCADFabOut2CAMtastic.eNoPCAD_Output;

            // The Cylelor names are tried before the PCAD names, so a set name that matches both
            // tables becomes a Cylelor output.
            if (IsCylelorFabOutput(aCategory, aSetName, ref lCylelorFabOut))
            {
                lFabOutputBuilder = new CylelorParametersBuilder();

                // FFabOutputKind holds a TFabOutputKind struct, so the property returns a copy.
                // The copy is changed and then assigned back; setting a field on the property
                // directly would not change the builder.
                var lFabOutput = lFabOutputBuilder.FFabOutputKind;
                lFabOutput.CylelorFabOutput = lCylelorFabOut;
                lFabOutputBuilder.FFabOutputKind = lFabOutput;
            }
            else if (IsPCADFabOutput(aCategory, aSetName, ref lPCADFabOut))
            {
                lFabOutputBuilder = new PCADParametersBuilder();

                // Same copy, change and write-back as the Cylelor branch, because TFabOutputKind is
                // a value type.
                var lFabOutput = lFabOutputBuilder.FFabOutputKind;
                lFabOutput.PCADFabOutput = lPCADFabOut;
                lFabOutputBuilder.FFabOutputKind = lFabOutput;
            }

            // If no set name matched, the builder is never created or run, and the empty string is
            // returned.
            if (lFabOutputBuilder != null)
            {
                lFabOutputBuilder.ActualFolder = aActualFolder;
                lFabOutputBuilder.DefaultFolderName = aDefaultFolderName;
                lFabOutputBuilder.UseSeparateFolder = aSeparateFolder;
                lFabOutputBuilder.PCBFileName = aFileName;
                lFabOutputBuilder.DocumentPath = aDocumentPath;
                lFabOutputBuilder.ServerDocument = aServerDocument;
                lFabOutputBuilder.GeneratedDocuments = aGeneratedDocuments;
                lFabOutputBuilder.Parameters = aParams;

                lResult = lFabOutputBuilder.Run();
            }
            return lResult;
        }

        /// <summary>
        /// "Single" RtCamUtils.BuildParameters - used by the "Current Page/Single Page/OutJob File" steps where the routine is only outputting the currently selected FOut
        /// 
        /// This routine is not marked for legacy, but will not do anything for non-Cylelor FOuts
        /// </summary>
        public static string BuildParameters(int aFabOutput, RT_ClientServerInterface.IServerDocument aServerDocument,
                                             string aDocumentPath, TStringList aGeneratedDocuments, string aExportPath)
        {
            // This overload returns null when there is no output, while the category overload
            // returns an empty string. Callers must handle both.
            string lResult = null;
            // The int is cast straight to the enum without a range check. Only 0
            // (eNoCylelor_Output) is rejected; any other value goes on to the builder.
            var lFabOutKind = (TCylelorFabOut2CAMtastic)aFabOutput;

            if (lFabOutKind != RtCamUtils.TCylelorFabOut2CAMtastic.eNoCylelor_Output)
            {
                var lBuilder = new CylelorParametersBuilder();
                try
                {
                    var lFabOutput = lBuilder.FFabOutputKind;
                    lFabOutput.CylelorFabOutput = lFabOutKind;
                    lBuilder.FFabOutputKind = lFabOutput;

                    lBuilder.DocumentPath = aDocumentPath;
                    lBuilder.ServerDocument = aServerDocument;
                    lBuilder.GeneratedDocuments = aGeneratedDocuments;
                    lBuilder.ExportPath = aExportPath;

                    lResult = lBuilder.RunSingle();
                }
                finally
                {
                    lBuilder = null;
                }
            }
            return lResult;
        }

        /// <summary>
        /// Callers pass the category as an int and the code compares it to these casts, so the
        /// order sets the numbers: Assembly is 3 and Fabrication is 4. Reordering the members
        /// changes which categories match.
        /// </summary>
        public enum TOutCategory
        {
            eOutput__Netlist,
            eOutput__Simulator,
            eOutput__Documentation,
            eOutput__Assembly,
            eOutput__Fabrication,
            eOutput__Report,
            eOutput__Other
        } ;

        /// <summary>
        /// The single-output overload receives these members as raw ints, with 0 meaning no output.
        /// Keep eNoCylelor_Output first.
        /// </summary>
        public enum TCylelorFabOut2CAMtastic
        {
            eNoCylelor_Output,
            eODB_Output,
            eGerber_Output,
            eNCDrill_Output,
            eIPC356D_Output
        } ;

        public enum TPCADFabOut2CAMtastic
        {
            eNoPCAD_Output,
            ePCADODB_Output,
            ePCADGerber_Output,
            ePCADNCDrill_Output,
            ePCADIPC356D_Output
        } ;

        public enum TPCBServer
        {
            eCylelorPCB,
            ePCADPCB
        } ;

        /// <summary>
        /// The Server field is not set by either BuildParameters overload.
        /// </summary>
        public struct TFabOutputKind
        {
            public TPCBServer Server;
            public TCylelorFabOut2CAMtastic CylelorFabOutput;
            public TPCADFabOut2CAMtastic PCADFabOutput;
        }

        public static bool IsCylelorFabOutput(int aCategory, string aSetName, ref TCylelorFabOut2CAMtastic aCylelorFabOutput)
        {
            // The out value is reset first, so a false result always leaves it at
            // eNoCylelor_Output.
            aCylelorFabOutput = RtCamUtils.TCylelorFabOut2CAMtastic.eNoCylelor_Output;
           

            if (aCategory == (int)TOutCategory.eOutput__Fabrication)
            {
                // "Gerber" and "Gerber X2" both map to eGerber_Output, so the builder cannot tell
                // the two apart.
                if (DXP.StringUtils.SameText(aSetName, "ODB"))
                    aCylelorFabOutput = RtCamUtils.TCylelorFabOut2CAMtastic.eODB_Output;
                else if (DXP.StringUtils.SameText(aSetName, "Gerber"))
                    aCylelorFabOutput = RtCamUtils.TCylelorFabOut2CAMtastic.eGerber_Output;
                else if (DXP.StringUtils.SameText(aSetName, "Gerber X2"))
                    aCylelorFabOutput = RtCamUtils.TCylelorFabOut2CAMtastic.eGerber_Output;
                else if (DXP.StringUtils.SameText(aSetName, "NC Drill"))
                    aCylelorFabOutput = RtCamUtils.TCylelorFabOut2CAMtastic.eNCDrill_Output;
                else if (DXP.StringUtils.SameText(aSetName, "Test Points"))
                    aCylelorFabOutput = RtCamUtils.TCylelorFabOut2CAMtastic.eIPC356D_Output;
            }
            else if (aCategory == (int)TOutCategory.eOutput__Assembly)
            {
                // Test points are recognised under two categories: "Test Points" under Fabrication
                // and this name under Assembly. Both give eIPC356D_Output.
                if (DXP.StringUtils.SameText(aSetName, "Test Points For Assembly"))
                    aCylelorFabOutput = RtCamUtils.TCylelorFabOut2CAMtastic.eIPC356D_Output;
            }

            return (aCylelorFabOutput != RtCamUtils.TCylelorFabOut2CAMtastic.eNoCylelor_Output);
        }

        public static bool IsPCADFabOutput(int aCategory, string aSetName, ref TPCADFabOut2CAMtastic aPCADFabOutput)
        {
            aPCADFabOutput = TPCADFabOut2CAMtastic.eNoPCAD_Output;

            // PCAD outputs are only recognised in the Fabrication category.
            if (aCategory != (int)TOutCategory.eOutput__Fabrication)
                return false;

            // No set name here yields ePCADIPC356D_Output, so this method never returns that
            // value.
            if (DXP.StringUtils.SameText(aSetName, "PCAD ODB"))
                aPCADFabOutput = TPCADFabOut2CAMtastic.ePCADODB_Output;
            else if (DXP.StringUtils.SameText(aSetName, "PCAD Gerber"))
                aPCADFabOutput = TPCADFabOut2CAMtastic.ePCADGerber_Output;
            else if (DXP.StringUtils.SameText(aSetName, "PCAD NC Drill"))
                aPCADFabOutput = TPCADFabOut2CAMtastic.ePCADNCDrill_Output;

            return (aPCADFabOutput != TPCADFabOut2CAMtastic.eNoPCAD_Output);
        }
    }
}
