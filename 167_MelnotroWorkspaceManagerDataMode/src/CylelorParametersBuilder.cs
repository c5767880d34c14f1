/*
 * Builds the pipe-separated Key=Value option string for one Cylelor fabrication export: ODB,
 * Gerber, NC drill or IPC-356D, chosen by FFabOutputKind.CylelorFabOutput. Run extends the
 * caller's Parameters and adds only the keys that are missing, while RunSingle builds a new string
 * from ExportPath. Both take a common base file name from GeneratedDocuments with GetBaseFileName.
 * They then append per-format lists made by the Generate helpers, each of which scans the same
 * document list by extension. Gerber_ExtensionToLayer and its naming callback let
 * GenerateGerberFiles tell layer files apart, and the two static arrays at the end filter out
 * report files and recognise drill extensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.DotNetSupport;

using DXP;
using EDP;

using RT_PCB;




namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Reads the inherited FFabOutputKind, Parameters, folder and document members; its own state
    /// is only the two static read-only arrays, so the static helpers depend only on their
    /// arguments.
    /// </summary>
    internal class CylelorParametersBuilder : ParametersBuilder
    {
        #region --- Constructor ---

        public CylelorParametersBuilder()
        {
            // Marks this builder as the one used for Cylelor PCB output; the base class works from
            // this server kind.
            this.FFabOutputKind.Server = RtCamUtils.TPCBServer.eCylelorPCB;
        }

        #endregion

        #region --- Public Methods ---

        /// <summary>
        /// Returns the caller's Parameters with the Cylelor keys added, each added piece starting
        /// with '|'. Example: Parameters empty, Gerber output, ActualFolder "Out",
        /// UseSeparateFolder false, documents Board.GBR and Board.GM. The result is
        /// "IsCylelorPCB=True|BaseExportPath=Out|BaseFileName=Board|ODB=False|GerberFiles=.GBR,.GM|ApertureFiles=|ApertureMacroFiles=",
        /// with CommaText joining the Gerber entries by commas.
        /// </summary>
        public override string Run()
        {
            // With no output kind selected nothing is built, even when Parameters holds keys of
            // its own.
            if (this.FFabOutputKind.CylelorFabOutput == RtCamUtils.TCylelorFabOut2CAMtastic.eNoCylelor_Output)
            {
                return string.Empty;
            }

            // Starts from the caller's string so their keys survive; keys are only ever appended
            // here, never replaced or removed.
            string lResult = this.Parameters;

            // Parsed once from the original Parameters, so every later "already given?" test sees
            // only the caller's keys, never the ones appended by this method.
            DXP.ParameterList lParameterList = new DXP.ParameterList(this.Parameters);

            // lParameter only receives the looked-up value; every test below uses just the boolean
            // result of GetParameterAsString.
            string lParameter = null;
            if (!lParameterList.GetParameterAsString("IsCylelorPCB", ref lParameter))
            {
                // The separator depends on whether the caller's string is empty; after this step
                // lResult holds at least the IsCylelorPCB entry, so every later piece can start
                // with '|'.
                lResult += string.IsNullOrEmpty(lResult) ? "IsCylelorPCB=True" : "|IsCylelorPCB=True";
            }

            // If the caller already gave the flag for this format, their Parameters are used
            // unchanged apart from IsCylelorPCB. No folder, base name or file lists are added. ODB
            // and Gerber both check the "ODB" key because Gerber output is written as ODB=False.
            switch (this.FFabOutputKind.CylelorFabOutput)
            {
                case RtCamUtils.TCylelorFabOut2CAMtastic.eODB_Output:
                case RtCamUtils.TCylelorFabOut2CAMtastic.eGerber_Output:
                {
                    // Any value of the key counts as given, True or False, so ODB=False from a
                    // caller stops Gerber setup just as ODB=True stops ODB setup.
                    if (lParameterList.GetParameterAsString("ODB", ref lParameter))
                    {
                        return lResult;
                    }
                }
                // Leaving the switch means the caller did not give this format's flag, so the full
                // set of keys is built below.
                break;

                case RtCamUtils.TCylelorFabOut2CAMtastic.eNCDrill_Output:
                {
                    if (lParameterList.GetParameterAsString("NCDrill", ref lParameter))
                    {
                        return lResult;
                    }
                }
                break;

                case RtCamUtils.TCylelorFabOut2CAMtastic.eIPC356D_Output:
                {
                    if (lParameterList.GetParameterAsString("IPC356D", ref lParameter))
                    {
                        return lResult;
                    }
                }
                break;
            }

            // The export root defaults to ActualFolder unless the caller already set
            // BaseExportPath.
            if (!lParameterList.GetParameterAsString("BaseExportPath", ref lParameter))
            {
                lResult += string.Concat("|BaseExportPath=", this.ActualFolder);
            }

            // With UseSeparateFolder, the format's own path key is set to DefaultFolderName. That
            // key is appended without checking the caller's list, while SeparateFolder itself is
            // checked.
            if (this.UseSeparateFolder)
            {
                switch (this.FFabOutputKind.CylelorFabOutput)
                {
                    case RtCamUtils.TCylelorFabOut2CAMtastic.eODB_Output:
                        // ODB, Gerber and NC drill each use a path key named after the format;
                        // IPC-356D uses IPCPath.
                        lResult += string.Concat("|ODBPath=", this.DefaultFolderName);
                        break;

                    case RtCamUtils.TCylelorFabOut2CAMtastic.eGerber_Output:
                        lResult += string.Concat("|GerberPath=", this.DefaultFolderName);
                        break;

                    case RtCamUtils.TCylelorFabOut2CAMtastic.eNCDrill_Output:
                        lResult += string.Concat("|NCDrillPath=", this.DefaultFolderName);
                        break;

                    case RtCamUtils.TCylelorFabOut2CAMtastic.eIPC356D_Output:
                        lResult += string.Concat("|IPCPath=", this.DefaultFolderName);
                        break;
                }

                // Written only when absent, so a caller's SeparateFolder value is kept as given.
                if (!lParameterList.GetParameterAsString("SeparateFolder", ref lParameter))
                {
                    lResult += "|SeparateFolder=True";
                }
            }

            // Common prefix of the generated document names without extension; empty when the list
            // is null, empty, or the names share no leading text.
            string lBaseFileName = CylelorParametersBuilder.GetBaseFileName(this.GeneratedDocuments);
            // Only Gerber and NC drill fall back to the board's own name when no prefix was found;
            // ODB and IPC-356D never receive a BaseFileName from Run.
            if (string.IsNullOrEmpty(lBaseFileName)
                && (this.FFabOutputKind.CylelorFabOutput != RtCamUtils.TCylelorFabOut2CAMtastic.eIPC356D_Output
                    && this.FFabOutputKind.CylelorFabOutput != RtCamUtils.TCylelorFabOut2CAMtastic.eODB_Output))
            {
                // With a server document the PCB file name is used, otherwise DocumentPath. Either
                // way only the file name part is kept, and unlike GetBaseFileName its extension
                // stays on.
                if (this.ServerDocument != null)
                {
                    lBaseFileName = System.IO.Path.GetFileName(this.PCBFileName);
                }
                else
                {
                    lBaseFileName = System.IO.Path.GetFileName(this.DocumentPath);
                }
            }
            if (!string.IsNullOrEmpty(lBaseFileName))
            {
                // Only specify new base file name if there wasn't a specific base file name provided.

                if (!lParameterList.GetParameterAsString("BaseFileName", ref lParameter))
                {
                    // Repeats the format test so a non-empty prefix found for ODB or IPC-356D
                    // output is still not written as BaseFileName.
                    if (this.FFabOutputKind.CylelorFabOutput != RtCamUtils.TCylelorFabOut2CAMtastic.eIPC356D_Output
                        && this.FFabOutputKind.CylelorFabOutput != RtCamUtils.TCylelorFabOut2CAMtastic.eODB_Output)
                    {
                        lResult += string.Concat("|BaseFileName=", lBaseFileName);
                    }
                }
            }

            // Appends the format flag and file lists. Each Generate helper returns a piece already
            // starting with '|', or an empty string, so Concat needs no separators.
            switch (this.FFabOutputKind.CylelorFabOutput)
            {
                case RtCamUtils.TCylelorFabOut2CAMtastic.eODB_Output:
                    {
                        // ODB output gets only the optional DRC rules flag and no layer or
                        // aperture lists.
                        lResult += string.Concat("|ODB=True", CylelorParametersBuilder.GenerateDRCRulesFile(this.GeneratedDocuments, (int)this.FFabOutputKind.CylelorFabOutput));
                    }
                    break;

                case RtCamUtils.TCylelorFabOut2CAMtastic.eGerber_Output:
                    {
                        // Gerber is signalled as ODB=False, followed by the layer, aperture,
                        // aperture-macro and DRC pieces in this fixed order.
                        lResult += string.Concat("|ODB=False",
                                      CylelorParametersBuilder.GenerateGerberFiles(this.GeneratedDocuments),
                                      CylelorParametersBuilder.GenerateApertureFiles(this.GeneratedDocuments),
                                      CylelorParametersBuilder.GenerateApertureMacroFiles(this.GeneratedDocuments),
                                      CylelorParametersBuilder.GenerateDRCRulesFile(this.GeneratedDocuments, (int)this.FFabOutputKind.CylelorFabOutput));
                    }
                    break;

                case RtCamUtils.TCylelorFabOut2CAMtastic.eNCDrill_Output:
                    {
                        // NC drill lists the drill documents by full file name, skipping the Pick
                        // Place report built from lBaseFileName, and always adds LDPFile=True.
                        lResult += string.Concat("|NCDrill=True",
                                    CylelorParametersBuilder.GenerateNCDrillFiles(this.GeneratedDocuments, lBaseFileName),
                                      "|LDPFile=True");
                    }
                    break;

                case RtCamUtils.TCylelorFabOut2CAMtastic.eIPC356D_Output:
                    {
                        // IPCFile is the first .IPC document's file name; with none the entry ends
                        // as "IPCFile=" with no value.
                        lResult += string.Concat("|IPC356D=True|IPCFile=", CylelorParametersBuilder.GetIPCFile(this.GeneratedDocuments));
                    }
                    break;
            }

            return lResult;
        }

        /// <summary>
        /// Builds the option string for a single export. Unlike Run, it ignores the caller's
        /// Parameters entirely and always sets IsCylelorPCB and BaseExportPath from ExportPath.
        /// </summary>
        public override string RunSingle()
        {
            // Same early exit as Run when no output kind is selected.
            if (this.FFabOutputKind.CylelorFabOutput == RtCamUtils.TCylelorFabOut2CAMtastic.eNoCylelor_Output)
            {
                return string.Empty;
            }

            string lResult = this.Parameters;

            // Computed without Run's fallback to PCBFileName or DocumentPath, so it can be empty
            // here.
            string lBaseFileName = CylelorParametersBuilder.GetBaseFileName(this.GeneratedDocuments);

            // export absolute path must be set

            lResult = string.Concat("IsCylelorPCB=True|BaseExportPath=", this.ExportPath);

            // Unlike Run, no folder, separate-folder or "already given" checks happen here; each
            // format's pieces are always appended.
            switch (this.FFabOutputKind.CylelorFabOutput)
            {
                case RtCamUtils.TCylelorFabOut2CAMtastic.eODB_Output:
                    {
                        lResult += string.Concat("|ODB=True", CylelorParametersBuilder.GenerateDRCRulesFile(this.GeneratedDocuments, (int)this.FFabOutputKind.CylelorFabOutput));
                    }
                    break;

                case RtCamUtils.TCylelorFabOut2CAMtastic.eGerber_Output:
                    {
                        // BaseFileName is written ahead of the file lists even when lBaseFileName
                        // is empty, leaving "BaseFileName=" with no value.
                        lResult += string.Concat("|ODB=False|BaseFileName=", lBaseFileName,
                                      CylelorParametersBuilder.GenerateGerberFiles(this.GeneratedDocuments),
                                      CylelorParametersBuilder.GenerateApertureFiles(this.GeneratedDocuments),
                                      CylelorParametersBuilder.GenerateApertureMacroFiles(this.GeneratedDocuments),
                                      CylelorParametersBuilder.GenerateDRCRulesFile(this.GeneratedDocuments, (int)this.FFabOutputKind.CylelorFabOutput));
                    }
                    break;

                case RtCamUtils.TCylelorFabOut2CAMtastic.eNCDrill_Output:
                    {
                        // The same lBaseFileName feeds both the key and the Pick Place name that
                        // GenerateNCDrillFiles leaves out.
                        lResult += string.Concat("|NCDrill=True|BaseFileName=", lBaseFileName,
                                      CylelorParametersBuilder.GenerateNCDrillFiles(this.GeneratedDocuments, lBaseFileName),
                                      "|LDPFile=True");
                    }
                    break;

                case RtCamUtils.TCylelorFabOut2CAMtastic.eIPC356D_Output:
                    {
                        lResult += string.Concat("|IPC356D=True|IPCFile=", CylelorParametersBuilder.GetIPCFile(this.GeneratedDocuments));
                    }
                    break;
            }

            return lResult;
        }

        #endregion

        #region --- Auxiliary Methods ---

        /// <summary>
        /// Finds the longest leading text shared by the document file names, ignoring directories,
        /// then cuts it at its last '.' so no extension remains. Example: Board.GTL and Board.GBL
        /// first differ at index 7 ('T' against 'B'), giving "Board.G". Cutting at the '.' at index
        /// 5 then gives "Board".
        /// </summary>
        public static string GetBaseFileName(TStrings aFileNames)
        {
            // A null list and an empty list both give an empty name, which callers test with
            // IsNullOrEmpty.
            if (aFileNames == null)
            {
                return string.Empty;
            }

            if (aFileNames.Count == 0)
            {
                return string.Empty;
            }

            // The first entry seeds the prefix and is not tested against the skip lists; only
            // later entries are.
            string lBaseFileName = System.IO.Path.GetFileName(aFileNames[0]);

            // Starts at 1 because entry 0 already seeded the prefix; lCount is read once before
            // the loop.
            for (int i = 1, lCount = aFileNames.Count; i < lCount; i++)
            {
                string lCurrent = System.IO.Path.GetFileName(aFileNames[i]);
                string lCurrentExt = System.IO.Path.GetExtension(aFileNames[i]);
                // Names containing a report pattern, and extensions containing a drill stem such
                // as '.TXT' or '.TX12', play no part in the prefix. A file like "Status
                // Report.TXT" therefore cannot shorten it to nothing.
                if (SkippedPatterns.Where(p => lCurrent.Contains(p, StringComparison.OrdinalIgnoreCase)).Any()
                    || DrillExtensions.Where(p => lCurrentExt.Contains(p, StringComparison.OrdinalIgnoreCase)).Any())
                {
                    continue;
                }

                // Compares character by character, case-sensitively, up to the shorter length and
                // cuts the prefix at the first mismatch. If the names agree over the shorter
                // length, the prefix is left unchanged.
                for (int j = 0, lMin = Math.Min(lCurrent.Length, lBaseFileName.Length); j < lMin; j++)
                {
                    if (lBaseFileName[j] != lCurrent[j])
                    {
                        lBaseFileName = lBaseFileName.Substring(0, j);
                        break;
                    }
                }
            }

            // results shouldn't have extensions

            int lPos = lBaseFileName.LastIndexOf(".");
            // A prefix without '.' is returned as is: Board.GTL and Boar2.GTL differ at index 4,
            // giving "Boar". An empty prefix also stays empty.
            if (lPos >= 0)
            {
                lBaseFileName = lBaseFileName.Remove(lPos);
            }

            return lBaseFileName;
        }

        /// <summary>
        /// Returns "|DRCRulesFile=True" when a rules document is found, else an empty string so the
        /// caller's Concat adds nothing. aFabOutput is the enum passed as int and cast back;
        /// formats other than ODB and Gerber never match, so for them the result is always empty.
        /// </summary>
        private static string GenerateDRCRulesFile(TStringList aGeneratedDocuments, int aFabOutput)
        {
            string lResult = string.Empty;

            // aGeneratedDocuments must be non-null, since Count is read directly.
            for (int i = 0, lCount = aGeneratedDocuments.Count; i < lCount; i++)
            {
                string lStr = aGeneratedDocuments.Strings[i];
                switch ((RtCamUtils.TCylelorFabOut2CAMtastic)aFabOutput)
                {
                    case RtCamUtils.TCylelorFabOut2CAMtastic.eODB_Output:
                        // For ODB the whole file name, not its extension, is compared with "RUL".
                        lStr = System.IO.Path.GetFileName(lStr);
                        if (!StringUtils.SameText(lStr, "RUL"))
                        {
                            continue;
                        }

                        lResult = "|DRCRulesFile=True";
                        // break leaves only the switch, so the loop goes on; later matches just
                        // set the same value again.
                        break;

                    case RtCamUtils.TCylelorFabOut2CAMtastic.eGerber_Output:
                        // For Gerber only the extension is compared, against ".RUL", so any file
                        // name with that extension counts.
                        if (!StringUtils.SameText(System.IO.Path.GetExtension(lStr), ".RUL"))
                        {
                            continue;
                        }

                        lResult = "|DRCRulesFile=True";
                        break;
                }
            }

            return lResult;
        }

        /// <summary>
        /// Builds "|GerberFiles=" followed by a comma list. Layer files are listed by their name
        /// with the base prefix cut off, while .P1 to .P16 files are listed by their extension
        /// alone. Example: Board.GBR and Board.GM give the base "Board" and the list ".GBR,.GM".
        /// </summary>
        private static string GenerateGerberFiles(TStringList aGeneratedDocuments)
        {
            // Strips trailing digits so numbered extensions can be looked up by their stem: ".G12"
            // becomes ".G" and ".GM3" becomes ".GM". An all-digit tail such as ".123" leaves just
            // ".".
            string GetClearFileExt(string aFileName1)
            {
                string result = System.IO.Path.GetExtension(aFileName1);
                while (!string.IsNullOrEmpty(result) && (result[result.Length - 1] >= '0' && result[result.Length - 1] <= '9'))
                {
                    result = result.Remove(result.Length - 1);
                }

                return result;
            }
            TStringList lResult = new TStringList();
            // Recomputed from the same list, so it equals GetBaseFileName's result in Run, but
            // without Run's fallback to the board name.
            string lBaseFileName = CylelorParametersBuilder.GetBaseFileName(aGeneratedDocuments);

            for (int i = 0, lCount = aGeneratedDocuments.Count; i < lCount; i++)
            {
                string lFileName = System.IO.Path.GetFileName(aGeneratedDocuments.Strings[i]);
                string lFileExt = System.IO.Path.GetExtension(lFileName);
                // Cuts as many leading characters as the base name has, by length alone; Math.Min
                // keeps Substring in range and gives an empty string when the base is longer than
                // the name.
                string lTrimmedFileName = lFileName.Substring(Math.Min(lBaseFileName.Length, lFileName.Length));

                // A file counts as a layer file when its extension is .GBR or .GM, or when
                // Gerber_ExtensionToLayer finds a layer for the extension as is or with trailing
                // digits removed. These tests run before the .P checks, so a .P extension that
                // maps to a layer would be listed by trimmed name.
                if (StringUtils.SameText(lFileExt, ".GBR")
                    || StringUtils.SameText(lFileExt, ".GM")
                    || !CylelorParametersBuilder.Gerber_ExtensionToLayer(System.IO.Path.GetExtension(lFileName)).Equals(RtPcbUtils.NoLayer())
                    || !CylelorParametersBuilder.Gerber_ExtensionToLayer(GetClearFileExt(lFileName)).Equals(RtPcbUtils.NoLayer()))
                {
                    lResult.Add(lTrimmedFileName);
                }
                else if (StringUtils.SameText(lFileExt, ".P1"))
                {
                    // .P1 to .P16 are listed as the bare extension, not the file name; files that
                    // pass none of the tests are dropped.
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P2"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P3"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P4"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P5"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P6"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P7"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P8"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P9"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P10"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P11"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P12"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P13"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P14"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P15"))
                {
                    lResult.Add(lFileExt);
                }
                else if (StringUtils.SameText(lFileExt, ".P16"))
                {
                    lResult.Add(lFileExt);
                }
            }

            // CommaText joins the entries, then every double quote in the joined text is removed
            // so entries appear unquoted. With no matches the piece is "|GerberFiles=" with an
            // empty value.
            return (string.Concat("|GerberFiles=", lResult.CommaText)).Replace("\"", string.Empty);
        }

        /// <summary>
        /// Lists each document whose extension is one of the fixed aperture extensions, writing the
        /// matched extension rather than the file name. Order follows the document list, and a
        /// repeated extension is written again.
        /// </summary>
        private static string GenerateApertureFiles(TStringList aGeneratedDocuments)
        {
            // The key is always present, so Run and RunSingle always emit ApertureFiles, possibly
            // with an empty value.
            string lResult = "|ApertureFiles=";

            for (int i = 0, lCount = aGeneratedDocuments.Count; i < lCount; i++)
            {
                string lExt = System.IO.Path.GetExtension(aGeneratedDocuments.Strings[i]);
                if (StringUtils.SameText(lExt, ".ATL"))
                {
                    lResult += ".ATL,";
                }
                else if (StringUtils.SameText(lExt, ".A1"))
                {
                    lResult += ".A1,";
                }
                else if (StringUtils.SameText(lExt, ".A2"))
                {
                    lResult += ".A2,";
                }
                else if (StringUtils.SameText(lExt, ".A3"))
                {
                    lResult += ".A3,";
                }
                else if (StringUtils.SameText(lExt, ".A4"))
                {
                    lResult += ".A4,";
                }
                else if (StringUtils.SameText(lExt, ".A5"))
                {
                    lResult += ".A5,";
                }
                else if (StringUtils.SameText(lExt, ".A6"))
                {
                    lResult += ".A6,";
                }
                else if (StringUtils.SameText(lExt, ".A7"))
                {
                    lResult += ".A7,";
                }
                else if (StringUtils.SameText(lExt, ".A8"))
                {
                    lResult += ".A8,";
                }
                else if (StringUtils.SameText(lExt, ".A9"))
                {
                    lResult += ".A9,";
                }
                else if (StringUtils.SameText(lExt, ".A10"))
                {
                    lResult += ".A10,";
                }
                else if (StringUtils.SameText(lExt, ".A11"))
                {
                    lResult += ".A11,";
                }
                else if (StringUtils.SameText(lExt, ".A12"))
                {
                    lResult += ".A12,";
                }
                else if (StringUtils.SameText(lExt, ".A13"))
                {
                    lResult += ".A13,";
                }
                else if (StringUtils.SameText(lExt, ".A14"))
                {
                    lResult += ".A14,";
                }
                else if (StringUtils.SameText(lExt, ".A15"))
                {
                    lResult += ".A15,";
                }
                else if (StringUtils.SameText(lExt, ".A16"))
                {
                    lResult += ".A16,";
                }
                else if (StringUtils.SameText(lExt, ".A17"))
                {
                    lResult += ".A17,";
                }
                else if (StringUtils.SameText(lExt, ".A18"))
                {
                    lResult += ".A18,";
                }
                else if (StringUtils.SameText(lExt, ".A19"))
                {
                    lResult += ".A19,";
                }
                else if (StringUtils.SameText(lExt, ".A20"))
                {
                    lResult += ".A20,";
                }
                else if (StringUtils.SameText(lExt, ".A21"))
                {
                    lResult += ".A21,";
                }
                else if (StringUtils.SameText(lExt, ".A22"))
                {
                    lResult += ".A22,";
                }
                else if (StringUtils.SameText(lExt, ".A23"))
                {
                    lResult += ".A23,";
                }
                else if (StringUtils.SameText(lExt, ".A24"))
                {
                    lResult += ".A24,";
                }
                else if (StringUtils.SameText(lExt, ".A25"))
                {
                    lResult += ".A25,";
                }
                else if (StringUtils.SameText(lExt, ".A26"))
                {
                    lResult += ".A26,";
                }
                else if (StringUtils.SameText(lExt, ".A27"))
                {
                    lResult += ".A27,";
                }
                else if (StringUtils.SameText(lExt, ".A28"))
                {
                    lResult += ".A28,";
                }
                else if (StringUtils.SameText(lExt, ".A29"))
                {
                    lResult += ".A29,";
                }
                else if (StringUtils.SameText(lExt, ".A30"))
                {
                    lResult += ".A30,";
                }
                else if (StringUtils.SameText(lExt, ".ABL"))
                {
                    lResult += ".ABL,";
                }
                else if (StringUtils.SameText(lExt, ".ATO"))
                {
                    lResult += ".ATO,";
                }
                else if (StringUtils.SameText(lExt, ".ABO"))
                {
                    lResult += ".ABO,";
                }
                else if (StringUtils.SameText(lExt, ".ATP"))
                {
                    lResult += ".ATP,";
                }
                else if (StringUtils.SameText(lExt, ".ABP"))
                {
                    lResult += ".ABP,";
                }
                else if (StringUtils.SameText(lExt, ".ATS"))
                {
                    lResult += ".ATS,";
                }
                else if (StringUtils.SameText(lExt, ".ABS"))
                {
                    lResult += ".ABS,";
                }
                else if (StringUtils.SameText(lExt, ".AP1"))
                {
                    lResult += ".AP1,";
                }
                else if (StringUtils.SameText(lExt, ".AP2"))
                {
                    lResult += ".AP2,";
                }
                else if (StringUtils.SameText(lExt, ".AP3"))
                {
                    lResult += ".AP3,";
                }
                else if (StringUtils.SameText(lExt, ".AP4"))
                {
                    lResult += ".AP4,";
                }
                else if (StringUtils.SameText(lExt, ".AP5"))
                {
                    lResult += ".AP5,";
                }
                else if (StringUtils.SameText(lExt, ".AP6"))
                {
                    lResult += ".AP6,";
                }
                else if (StringUtils.SameText(lExt, ".AP7"))
                {
                    lResult += ".AP7,";
                }
                else if (StringUtils.SameText(lExt, ".AP8"))
                {
                    lResult += ".AP8,";
                }
                else if (StringUtils.SameText(lExt, ".AP9"))
                {
                    lResult += ".AP9,";
                }
                else if (StringUtils.SameText(lExt, ".AP10"))
                {
                    lResult += ".AP10,";
                }
                else if (StringUtils.SameText(lExt, ".AP11"))
                {
                    lResult += ".AP11,";
                }
                else if (StringUtils.SameText(lExt, ".AP12"))
                {
                    lResult += ".AP12,";
                }
                else if (StringUtils.SameText(lExt, ".AP13"))
                {
                    lResult += ".AP13,";
                }
                else if (StringUtils.SameText(lExt, ".AP14"))
                {
                    lResult += ".AP14,";
                }
                else if (StringUtils.SameText(lExt, ".AP15"))
                {
                    lResult += ".AP15,";
                }
                else if (StringUtils.SameText(lExt, ".AP16"))
                {
                    lResult += ".AP16,";
                }
                else if (StringUtils.SameText(lExt, ".AG1"))
                {
                    lResult += ".AG1,";
                }
                else if (StringUtils.SameText(lExt, ".AKO"))
                {
                    lResult += ".AKO,";
                }
                else if (StringUtils.SameText(lExt, ".AM1"))
                {
                    lResult += ".AM1,";
                }
                else if (StringUtils.SameText(lExt, ".AM2"))
                {
                    lResult += ".AM2,";
                }
                else if (StringUtils.SameText(lExt, ".AM3"))
                {
                    lResult += ".AM3,";
                }
                else if (StringUtils.SameText(lExt, ".AM4"))
                {
                    lResult += ".AM4,";
                }
                else if (StringUtils.SameText(lExt, ".AM5"))
                {
                    lResult += ".AM5,";
                }
                else if (StringUtils.SameText(lExt, ".AM6"))
                {
                    lResult += ".AM6,";
                }
                else if (StringUtils.SameText(lExt, ".AM7"))
                {
                    lResult += ".AM7,";
                }
                else if (StringUtils.SameText(lExt, ".AM8"))
                {
                    lResult += ".AM8,";
                }
                else if (StringUtils.SameText(lExt, ".AM9"))
                {
                    lResult += ".AM9,";
                }
                else if (StringUtils.SameText(lExt, ".AM10"))
                {
                    lResult += ".AM10,";
                }
                else if (StringUtils.SameText(lExt, ".AM11"))
                {
                    lResult += ".AM11,";
                }
                else if (StringUtils.SameText(lExt, ".AM12"))
                {
                    lResult += ".AM12,";
                }
                else if (StringUtils.SameText(lExt, ".AM13"))
                {
                    lResult += ".AM13,";
                }
                else if (StringUtils.SameText(lExt, ".AM14"))
                {
                    lResult += ".AM14,";
                }
                else if (StringUtils.SameText(lExt, ".AM15"))
                {
                    lResult += ".AM15,";
                }
                else if (StringUtils.SameText(lExt, ".AM16"))
                {
                    lResult += ".AM16,";
                }
                else if (StringUtils.SameText(lExt, ".AD1"))
                {
                    lResult += ".AD1,";
                }
            }

            // strip off last comma

            if (lResult[lResult.Length - 1] == ',')
            {
                // With no matches the last character is '=' and nothing is removed; the key prefix
                // keeps the string non-empty, so the index above is always in range.
                lResult = lResult.Remove(lResult.Length - 1);
            }

            return lResult;
        }

        /// <summary>
        /// Same scheme as GenerateApertureFiles, for the "_LIB" forms of the same extensions, under
        /// the ApertureMacroFiles key.
        /// </summary>
        private static string GenerateApertureMacroFiles(TStringList aGeneratedDocuments)
        {
            string lResult = "|ApertureMacroFiles=";

            for (int i = 0, lCount = aGeneratedDocuments.Count; i < lCount; i++)
            {
                // GetExtension returns the text from the last '.', so "Board.A1_LIB" yields
                // ".A1_LIB", which matches its own branch and not the plain ".A1" one.
                string lExt = System.IO.Path.GetExtension(aGeneratedDocuments.Strings[i]);
                if (StringUtils.SameText(lExt, ".ATL_LIB"))
                {
                    lResult += ".ATL_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A1_LIB"))
                {
                    lResult += ".A1_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A2_LIB"))
                {
                    lResult += ".A2_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A3_LIB"))
                {
                    lResult += ".A3_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A4_LIB"))
                {
                    lResult += ".A4_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A5_LIB"))
                {
                    lResult += ".A5_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A6_LIB"))
                {
                    lResult += ".A6_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A7_LIB"))
                {
                    lResult += ".A7_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A8_LIB"))
                {
                    lResult += ".A8_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A9_LIB"))
                {
                    lResult += ".A9_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A10_LIB"))
                {
                    lResult += ".A10_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A11_LIB"))
                {
                    lResult += ".A11_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A12_LIB"))
                {
                    lResult += ".A12_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A13_LIB"))
                {
                    lResult += ".A13_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A14_LIB"))
                {
                    lResult += ".A14_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A15_LIB"))
                {
                    lResult += ".A15_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A16_LIB"))
                {
                    lResult += ".A16_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A17_LIB"))
                {
                    lResult += ".A17_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A18_LIB"))
                {
                    lResult += ".A18_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A19_LIB"))
                {
                    lResult += ".A19_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A20_LIB"))
                {
                    lResult += ".A20_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A21_LIB"))
                {
                    lResult += ".A21_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A22_LIB"))
                {
                    lResult += ".A22_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A23_LIB"))
                {
                    lResult += ".A23_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A24_LIB"))
                {
                    lResult += ".A24_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A25_LIB"))
                {
                    lResult += ".A25_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A26_LIB"))
                {
                    lResult += ".A26_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A27_LIB"))
                {
                    lResult += ".A27_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A28_LIB"))
                {
                    lResult += ".A28_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A29_LIB"))
                {
                    lResult += ".A29_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".A30_LIB"))
                {
                    lResult += ".A30_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".ABL_LIB"))
                {
                    lResult += ".ABL_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".ATO_LIB"))
                {
                    lResult += ".ATO_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".ABO_LIB"))
                {
                    lResult += ".ABO_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".ATP_LIB"))
                {
                    lResult += ".ATP_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".ABP_LIB"))
                {
                    lResult += ".ABP_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".ATS_LIB"))
                {
                    lResult += ".ATS_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".ABS_LIB"))
                {
                    lResult += ".ABS_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP1_LIB"))
                {
                    lResult += ".AP1_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP2_LIB"))
                {
                    lResult += ".AP2_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP3_LIB"))
                {
                    lResult += ".AP3_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP4_LIB"))
                {
                    lResult += ".AP4_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP5_LIB"))
                {
                    lResult += ".AP5_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP6_LIB"))
                {
                    lResult += ".AP6_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP7_LIB"))
                {
                    lResult += ".AP7_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP8_LIB"))
                {
                    lResult += ".AP8_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP9_LIB"))
                {
                    lResult += ".AP9_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP10_LIB"))
                {
                    lResult += ".AP10_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP11_LIB"))
                {
                    lResult += ".AP11_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP12_LIB"))
                {
                    lResult += ".AP12_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP13_LIB"))
                {
                    lResult += ".AP13_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP14_LIB"))
                {
                    lResult += ".AP14_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP15_LIB"))
                {
                    lResult += ".AP15_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AP16_LIB"))
                {
                    lResult += ".AP16_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AG1_LIB"))
                {
                    lResult += ".AG1_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AKO_LIB"))
                {
                    lResult += ".AKO_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM1_LIB"))
                {
                    lResult += ".AM1_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM2_LIB"))
                {
                    lResult += ".AM2_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM3_LIB"))
                {
                    lResult += ".AM3_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM4_LIB"))
                {
                    lResult += ".AM4_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM5_LIB"))
                {
                    lResult += ".AM5_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM6_LIB"))
                {
                    lResult += ".AM6_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM7_LIB"))
                {
                    lResult += ".AM7_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM8_LIB"))
                {
                    lResult += ".AM8_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM9_LIB"))
                {
                    lResult += ".AM9_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM10_LIB"))
                {
                    lResult += ".AM10_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM11_LIB"))
                {
                    lResult += ".AM11_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM12_LIB"))
                {
                    lResult += ".AM12_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM13_LIB"))
                {
                    lResult += ".AM13_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM14_LIB"))
                {
                    lResult += ".AM14_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM15_LIB"))
                {
                    lResult += ".AM15_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AM16_LIB"))
                {
                    lResult += ".AM16_LIB,";
                }
                else if (StringUtils.SameText(lExt, ".AD1_LIB"))
                {
                    lResult += ".AD1_LIB,";
                }
            }

            // strip off last comma

            if (lResult[lResult.Length - 1] == ',')
            {
                // Same trailing-comma removal; with no matches the value stays empty after the
                // '='.
                lResult = lResult.Remove(lResult.Length - 1);
            }

            return lResult;
        }

        /// <summary>
        /// Lists full file names, not extensions, of drill-style documents after the NCDrillFiles
        /// key, for example "Board-RoundHoles.TXT"; directories are dropped by GetFileName.
        /// </summary>
        private static string GenerateNCDrillFiles(TStringList aGeneratedDocuments, string aBaseFileName)
        {
            string lResult = "|NCDrillFiles=";

            for (int i = 0, lCount = aGeneratedDocuments.Count; i < lCount; i++)
            {
                string lStr = aGeneratedDocuments.Strings[i];

                lStr = System.IO.Path.GetFileName(lStr);
                // These two report names would otherwise pass the '.TXT' test below. The Pick
                // Place name is built from aBaseFileName, so it is skipped only when the report
                // carries exactly that base name.
                if (StringUtils.SameText(lStr, "Status Report.TXT") || StringUtils.SameText(lStr, "Pick Place for " + aBaseFileName + ".txt"))
                {
                    continue;
                }

                string lFileExt = System.IO.Path.GetExtension(lStr);
                // string.Equals is case-sensitive, so only upper-case .DRR, .DRL and .LDP are
                // excluded by these tests. The DrillExtensions test ignores case and matches by
                // substring, so ".TX10" also matches "TX1".
                if (!string.Equals(lFileExt, ".DRR") && !string.Equals(lFileExt, ".DRL") && !string.Equals(lFileExt, ".LDP")
                    && DrillExtensions.Where(p => lFileExt.Contains(p, StringComparison.OrdinalIgnoreCase)).Any())
                {
                    // The entry keeps the document's own spelling and case; the trailing comma is
                    // trimmed after the loop.
                    lResult += $"{lStr},";
                }
            }

            // strip off last comma
            if (lResult[lResult.Length - 1] == ',')
            {
                // With no drill files the last character is '=' and the value stays empty.
                lResult = lResult.Remove(lResult.Length - 1);
            }

            return lResult;
        }

        /// <summary>
        /// Returns the file name of the first document whose extension is .IPC, or an empty string
        /// when none is found; later .IPC files are ignored.
        /// </summary>
        private static string GetIPCFile(TStringList aGeneratedDocuments)
        {
            for (int i = 0, lCount = aGeneratedDocuments.Count; i < lCount; i++)
            {
                string lIPCFileName = System.IO.Path.GetFileName(aGeneratedDocuments.Strings[i]);
                if (StringUtils.SameText(System.IO.Path.GetExtension(lIPCFileName), ".IPC"))
                {
                    return lIPCFileName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps a Gerber extension, with or without its leading dot, to a board layer. Drill,
        /// pad-master and coverlay extensions are handled here, and everything else goes to
        /// RtPcbUtils.StringToLayer with LayerPartitionToGerberExtensionString as the naming
        /// callback. GenerateGerberFiles treats a result equal to RtPcbUtils.NoLayer() as not a
        /// layer file.
        /// </summary>
        public static Basic.TV7_Layer Gerber_ExtensionToLayer(string ext)
        {
            int lLayerIndex;
            // ext must be non-null; at most one leading dot is removed.
            if (ext.StartsWith("."))
            {
                ext = ext[1..];
            }

            // lLayerIndex is passed by ref and filled by the prefix parser; only the coverlay
            // branches use it.
            lLayerIndex = 0;
            if (DXP.RtStrUtils.GetString_PrefixAndIndex(ext, "GD", ref lLayerIndex))
            {
                return EDP.RtPcbUtils.DrillDrawing();
            }

            if (DXP.RtStrUtils.GetString_PrefixAndIndex(ext, "GG", ref lLayerIndex))
            {
                return EDP.RtPcbUtils.DrillGuide();
            }

            // GPT and GPB must equal the whole extension, unlike the prefix-and-index tests around
            // them.
            if (StringUtils.SameText(ext, "GPT"))
            {
                return EDP.RtPcbUtils.TopPadMasterPlot();
            }

            if (StringUtils.SameText(ext, "GPB"))
            {
                return EDP.RtPcbUtils.BottomPadMasterPlot();
            }

            // Coverlay outlines pass the parsed index minus one, with true selecting the top side
            // and false the bottom.
            if (DXP.RtStrUtils.GetString_PrefixAndIndex(ext, "GCT", ref lLayerIndex))
            {
                return EDP.RtPcbUtils.CoverlayOutlineLayer(lLayerIndex - 1, true);
            }

            if (DXP.RtStrUtils.GetString_PrefixAndIndex(ext, "GCB", ref lLayerIndex))
            {
                return EDP.RtPcbUtils.CoverlayOutlineLayer(lLayerIndex - 1, false);
            }

            // Fallback for all other extensions; the callback supplies the extension stem for each
            // layer partition.
            return EDP.RtPcbUtils.StringToLayer(ext,
                        CylelorParametersBuilder.LayerPartitionToGerberExtensionString);
        }

        /// <summary>
        /// Gives the extension stem, without a dot, for each layer partition; mid, plane and
        /// mechanical partitions get the short stems "G", "GP" and "GM". Any partition not listed
        /// returns an empty string.
        /// </summary>
        private static string LayerPartitionToGerberExtensionString(RT_PCB.TLayerPartition l)
        {
            switch (l)
            {
                case TLayerPartition.eV7_TopLayer:
                    return "GTL";

                case TLayerPartition.eMidLayers:
                    return "G";

                case TLayerPartition.eV7_BottomLayer:
                    return "GBL";

                case TLayerPartition.eV7_TopOverlay:
                    return "GTO";

                case TLayerPartition.eV7_BottomOverlay:
                    return "GBO";

                case TLayerPartition.eV7_TopPaste:
                    return "GTP";

                case TLayerPartition.eV7_BottomPaste:
                    return "GBP";

                case TLayerPartition.eV7_TopSolder:
                    return "GTS";

                case TLayerPartition.eV7_BottomSolder:
                    return "GBS";

                case TLayerPartition.eInternalPlaneLayers:
                    return "GP";

                case TLayerPartition.eV7_DrillGuide:
                    return "GDG";

                case TLayerPartition.eV7_KeepOutLayer:
                    return "GKO";

                case TLayerPartition.eMechanicalLayers:
                    return "GM";

                case TLayerPartition.eV7_DrillDrawing:
                    return "GDD";

                case TLayerPartition.eMechanical1:
                    return "GBR";

                case TLayerPartition.eTopCoverlayOutlineLayers:
                    return "GCT";

                case TLayerPartition.eBottomCoverlayOutlineLayers:
                    return "GCB";

                case TLayerPartition.eV7_TopPadMasterPlot:
                    return "GPT";

                case TLayerPartition.eV7_BottomPadMasterPlot:
                    return "GPB";
            }

            return string.Empty;
        }

        #endregion

        #region --- Data members ---

        /// <summary>
        /// Matched as substrings of the file name, ignoring case, in GetBaseFileName; "odb"
        /// excludes any name containing those three letters anywhere.
        /// </summary>
        private static readonly string[] SkippedPatterns = ["Testpoint Report for", "Status Report", "Pick Place for", "odb"];

        /// <summary>
        /// Matched as substrings of an extension, ignoring case, so "TX1" also matches ".TX10" to
        /// ".TX19". GetBaseFileName uses it to skip drill files and GenerateNCDrillFiles uses it to
        /// select them.
        /// </summary>
        private static readonly string[] DrillExtensions = ["TXT","TX1","TX2","TX3","TX4",
                                                             "TX5","TX6","TX7","TX8","TX9",
                                                             "TX10","TX11","TX12","TX13","TX14",
                                                             "TX15","TX16","TX17","TX18","TX19", "TX20"];
        #endregion
    }
}
