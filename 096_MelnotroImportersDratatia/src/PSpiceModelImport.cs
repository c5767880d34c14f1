/*
 * Locates PSpice model and subcircuit definitions in .lib files and copies each requested one,
 * together with the subcircuits it instantiates, into its own file in a "PSpice Models" folder
 * beside the project. A TPSpiceModelImportManager queues requested name/path pairs in a
 * TPSpiceModelList. On first use it gathers search directories from the importer options and the
 * design's folder, and hands them to the static gv_ModelFileList, which every manager shares. That
 * list recursively collects .lib files and has each TPSpiceModelFile scan its text for top-level
 * .MODEL and .SUBCKT names. Importing a model takes the first file that defines the name, extracts
 * its text and writes it as .ckt or .mdl, then registers it as a source document unless the
 * project is an integrated library.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Common.Collections;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Dratatia.Utils;
using DXP;
using RT_Importer;
using RT_Importer_Dratatia;
using RT_Workspace;
using TDirHandle = System.String;
using TFileDlgHandle = System.String;
using TFileHandle = System.String;
using TStringHandle = System.String;

namespace Melnotro.Importers.Dratatia
{
    public static class PSpiceModelImport
    {
        // **** Begin Delphi Const Section ******************** 

        public enum TModelType { eModelType_Subckt, eModeType_Model }
        public const TModelType TModelType_First = TModelType.eModelType_Subckt;
        public const TModelType TModelType_Last = TModelType.eModeType_Model;

        /// <summary>
        /// Indexed by (int)TModelType, so its order must match the enum: subcircuits get "ckt" and
        /// .MODEL definitions get "mdl".
        /// </summary>
        public static readonly string[] cFileExtStringsForModelType = new[] { "ckt", "mdl" };
        /// <summary>
        /// Folder name used both for the output directory beside the project and for the search
        /// path pattern added to library projects.
        /// </summary>
        private const string cModelsSubDirectory = "PSpice Models";

        // **** End Delphi Const Section ********************
        // **** Begin Delphi Var Section ********************

        private static TPSpiceModelFileList gv_ModelFileList = new TPSpiceModelFileList();

        // **** End Delphi Var Section **********************
        // **** Begin Delphi Method Section ******************

        private static string GetToken(ref string str, bool gobble)
        {
            // Pulls the next word from the front of str and shortens str in place, so repeated
            // calls walk along a line. Leading spaces, tabs, '=', '(', ')' and ',' are skipped,
            // and the word runs to the next such character. Trailing spaces and tabs are then
            // dropped, plus '=' and ',' when gobble is set. Example: from ".SUBCKT OPAMP 1 2" the
            // first call returns ".SUBCKT" and leaves "OPAMP 1 2", and the second returns "OPAMP".
            // An empty or all-delimiter str yields an empty token.
            string GetToken_result;
            string token;
            CharSet delimiters;

            token = "";
            delimiters = CharSet.CreateInstance(' ', '\t', '=', '(', ')', ',');
            while (str.Length > 0)
            {
                if (!delimiters.Contains(str[0])) break;
                str = str.Remove(0, 1);
            }
            while (str.Length > 0)
            {
                if (delimiters.Contains(str[0])) break;
                token += str[0];
                str = str.Remove(0, 1);
            }
            while (str.Length > 0)
            {
                // This trailing pass never removes '(' or ')'; the leading pass of the next call
                // skips them instead.
                if (!CharSet.CreateInstance(' ', '\t').Contains(str[0]) && !(gobble && CharSet.CreateInstance('=', ',').Contains(str[0]))) break;
                str = str.Remove(0, 1);
            }
            GetToken_result = token;
            return GetToken_result;
        }


        private static bool StringListsEqual(List<string> sL1, List<string> sL2)
        {
            // True only when both lists are non-null, have the same count and match pairwise, in
            // order, by SameText. A null on either side gives false, while two empty lists compare
            // equal.
            bool StringListsEqual_result;
            int i;
            int cnt;

            StringListsEqual_result = false;
            if (sL1 == null) return StringListsEqual_result;
            if (sL2 == null) return StringListsEqual_result;
            if (sL1.Count != sL2.Count) return StringListsEqual_result;
            cnt = sL1.Count;
            for (i = 0; i < cnt; i++ )
            {
                string s2 = sL2[i];
                if (!sL1[i].SameText(s2)) return StringListsEqual_result;
            }
            StringListsEqual_result = true;
            return StringListsEqual_result;
        }

        private static void AddModelsSubDirectoryToSearchPaths(IProject aProject)
        {
            int i, cnt;
            string sPath, pName;

            if (aProject == null) return;
            // Builds "PSpice Models" + separator + "*.*", a path relative to the project. It is
            // added only if no existing search path matches it by SameText, so repeated imports
            // into one library project add it once.
            pName = cModelsSubDirectory + Path.DirectorySeparatorChar + "*.*";
            cnt = aProject.DM_SearchPathCount();
            for (i = 0; i < cnt; i++)
            {
                sPath = aProject.DM_SearchPaths(i).DM_Path();
                if (pName.SameText(sPath)) return;
            }
            aProject.DM_AddSearchPath(pName, true);
        }


        private static void ReplaceInvalidFilenameChars(ref TStringHandle aFilename)
        {
            // Each of the nine characters Windows forbids in file names becomes an underscore,
            // e.g. "LM741/NS:A" becomes "LM741_NS_A". Because '\\' and '/' are replaced too, the
            // result contains no directory separators.
            const StringComparison kCp = StringComparison.InvariantCulture;

            aFilename = aFilename.Replace("\\", "_", kCp);
            aFilename = aFilename.Replace("/", "_", kCp);
            aFilename = aFilename.Replace(":", "_", kCp);
            aFilename = aFilename.Replace("*", "_", kCp);
            aFilename = aFilename.Replace("?", "_", kCp);
            aFilename = aFilename.Replace("\"", "_", kCp);
            aFilename = aFilename.Replace("<", "_", kCp);
            aFilename = aFilename.Replace(">", "_", kCp);
            aFilename = aFilename.Replace("|", "_", kCp);
        }



        /// <summary>
        /// One requested model: the name and library path it was asked for, the file it was written
        /// to (empty until an import succeeds), and whether a not-found warning was already logged
        /// for it. ImportSeparateModel uses that flag to stop searching again.
        /// </summary>
        public class TPSpiceModel
        {

            // **** Begin Delphi Class Field Section ******************** 

            private string fModelName = "";
            private string fModelPath = "";
            /// <summary>
            /// Public as well as exposed through OutputPath; ImportModels tests the field directly,
            /// while ImportModel tests the property, both for empty.
            /// </summary>
            public TStringHandle FOutputPath = "";
            private bool fLoggedNf;

            // **** End Delphi Class Field Section ********************
            // **** Begin Delphi Constructor/Destructor Section ******************************** 

            public TPSpiceModel(string aName, string aPath)
            {
                fModelName = aName;
                fModelPath = aPath;
                FOutputPath = "";
                fLoggedNf = false;
            }

            // **** End Delphi Constructor/Destructor Section **********************************
            // **** Begin Delphi Property Accessor Section ******************** 

            public string Name
            {
                get { return fModelName; }
                set { fModelName = value; }
            }

            public string Path
            {
                get { return fModelPath; }
                set { fModelPath = value; }
            }

            public string OutputPath
            {
                get { return FOutputPath; }
                set { FOutputPath = value; }
            }

            public bool LoggedNf
            {
                get { return fLoggedNf; }
                set { fLoggedNf = value; }
            }

            // **** End Delphi Property Accessor Section ********************
        };

        /// <summary>
        /// Ordered collection of requested models. A name/path pair occurs at most once when
        /// entries are added through AddModel, and entries are never removed.
        /// </summary>
        public class TPSpiceModelList
        {

            // **** Begin Delphi Class Field Section ******************** 

            private List<TPSpiceModel> list = new List<TPSpiceModel>(); // TList
            /// <summary>
            /// Indexer wrapper returned by reference from Models so callers can write Models[i]; it
            /// reads the same list as this[i].
            /// </summary>
            private _Models models;

            // **** End Delphi Class Field Section ********************
            // **** Begin Delphi Constructor/Destructor Section ******************************** 

            public TPSpiceModelList()
                : base()
            {
                TPSpiceModelListInit();
            }

            // **** End Delphi Constructor/Destructor Section **********************************
            // **** Begin Delphi Method Section ******************

            protected void TPSpiceModelListInit()
            {
                models = new _Models(this);
            }

            private TPSpiceModel GetModel(/*TPtr*/int index)
            {
                TPSpiceModel GetModel_result;

                // Plain list indexing, so an index outside 0..Count-1 throws
                // ArgumentOutOfRangeException.
                GetModel_result = list[index];
                return GetModel_result;
            }

            // **** End Delphi Method Section ********************
            // **** Begin Delphi Property Accessor Section ******************** 

            public int Count
            {
                get { return list.Count; }
                /* public set read only! */
            }

            public TPSpiceModel AddModel(string aName, string aPath)
            {
                TPSpiceModel AddModel_result;

                // Reuses an existing entry with the same name and path, so repeated requests share
                // one TPSpiceModel and its OutputPath. The same name with a different path gives a
                // second entry.
                TPSpiceModel mModel = FindModel(aName, aPath);
                if (mModel == null)
                {
                    mModel = new TPSpiceModel(aName, aPath);
                    list.Add(mModel);
                }
                AddModel_result = mModel;
                return AddModel_result;
            }

            public TPSpiceModel FindModel(string aName, string aPath)
            {
                TPSpiceModel FindModel_result;

                TPSpiceModel mModel = null;
                int i, cnt;

                cnt = Count;
                for (i = 0; i < cnt; i++)
                {
                    // Both name and path must match by SameText; the first such entry is returned,
                    // or null when none matches.
                    if (Models[i].Name.SameText(aName) && Models[i].Path.SameText(aPath))
                    {
                        mModel = Models[i];
                        break;
                    }
                }
                FindModel_result = mModel;
                return FindModel_result;
            }

            public bool ModelIsRequired(string aName)
            {
                bool ModelIsRequired_result;
                int i, cnt;


                // Unlike FindModel, this ignores the path, so any entry with the name counts.
                ModelIsRequired_result = false;
                cnt = Count;
                for (i = 0; i < cnt; i++)
                {
                    if (Models[i].Name.SameText(aName))
                    {
                        ModelIsRequired_result = true;
                        break;
                    }
                }
                return ModelIsRequired_result;
            }


            public ref _Models Models // 'Models' is array
            {
                get { return ref models; }
            }

            public TPSpiceModel this[/*TPtr*/int index] // array property 'Models'.
            {
                get { return GetModel(index); }
            }
            // **** End Delphi Property Accessor Section ********************

            public struct _Models
            {
                /// <summary>
                /// Back reference to the owning list; the struct holds no data of its own.
                /// </summary>
                private readonly TPSpiceModelList outer;

                //# structure constructor
                public _Models(TPSpiceModelList outer)
                {
                    this.outer = outer;
                }

                //# structure methods
                public TPSpiceModel this[/*TPtr*/int index] { get { return outer.GetModel(index); } }
            }
        };



        /// <summary>
        /// One .lib file. The names it defines at top level are cached in two hash sets, which
        /// answer FindModel without rereading the file, while each extraction rereads the file.
        /// </summary>
        public class TPSpiceModelFile
        {

            // **** Begin Delphi Class Field Section ******************** 

            private string fFileName = "";
            /// <summary>
            /// Both sets ignore case under the invariant culture, so "opamp" finds a definition
            /// written "OPAMP".
            /// </summary>
            private HashSet<string> fSubcktModels; //TStringHashTable
            private HashSet<string> fModels;
            /// <summary>
            /// Set by the manager only around a SaveModelToFile call and null otherwise; while
            /// null, warnings about missing nested subcircuits are dropped.
            /// </summary>
            private ILogSection fLogSection;

            // **** End Delphi Class Field Section ********************
            // **** Begin Delphi Constructor/Destructor Section ******************************** 

            public TPSpiceModelFile(string aFileName, ILogSection aLogSection)
            {
                fFileName = aFileName;
                fLogSection = aLogSection;
                fSubcktModels = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                fModels = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            }

            // **** End Delphi Constructor/Destructor Section **********************************
            // **** Begin Delphi Method Section ******************

            public void GenerateModelList()
            {
                int scanLevel;
                TStringHandle token;
                TStringHandle str;
                List<string> spiceText;
                int i;
                int cnt;

                // A missing file leaves both sets empty. A file that already yielded names is not
                // scanned again, but one that defined nothing is rescanned on each call.
                if (!File.Exists(fFileName)) return;
                if (fModels.Count > 0 || fSubcktModels.Count > 0) return;

                // The file is read as ASCII, so bytes above 127 become '?' in the lines and names.
                spiceText = File.ReadAllLines(fFileName, Encoding.ASCII).ToList();
                spiceText.MakeLogicalLines();

                scanLevel = 0;
                cnt = spiceText.Count;
                for (i = 0; i < cnt; i++)
                {
                    str = spiceText[i].Trim();
                    // IndexOf(...) + 1 == 1 means the upper-cased line starts with the keyword. A
                    // .MODEL is recorded only outside a subcircuit, and its second token is the
                    // name, e.g. ".model D1N4148 D(Is=2.682n)" records "D1N4148".
                    if (scanLevel < 1 && (str.ToUpperInvariant().IndexOf(".MODEL", StringComparison.InvariantCulture) + 1 == 1))
                    {
                        PSpiceModelImport.GetToken(ref str, true);
                        token = PSpiceModelImport.GetToken(ref str, true);
                        fModels.Add(token);
                    }
                    // Only the outermost subcircuit name is recorded. The inner loop then consumes
                    // lines until the .SUBCKT and .ENDS counts balance, so definitions inside it
                    // are not recorded at all.
                    if (str.ToUpperInvariant().IndexOf(".SUBCKT", StringComparison.InvariantCulture) + 1 == 1)
                    {
                        scanLevel += 1;
                        PSpiceModelImport.GetToken(ref str, true);
                        token = PSpiceModelImport.GetToken(ref str, true);
                        fSubcktModels.Add(token);
                        while (i < cnt - 1 && scanLevel > 0)
                        {
                            i++;
                            str = spiceText[i].Trim();
                            // Here the keywords count anywhere in the line, not only at its start.
                            // If the file ends before the counts balance, the outer loop ends too.
                            if (str.ToUpperInvariant().IndexOf(".SUBCKT", StringComparison.InvariantCulture) + 1 > 0) scanLevel += 1;
                            if (str.ToUpperInvariant().IndexOf(".ENDS", StringComparison.InvariantCulture) + 1 > 0) scanLevel -= 1;
                        }
                    }
                }
            }


            public List<string> GetModelAsStrings(TStringHandle aName)
            {
                var destinationC = new List<string>();
                // Rereads and normalises the file on every call, so each extraction reflects the
                // current file contents. Duplicate spaces are squeezed before copying, so the
                // written text can differ in spacing from the source.
                var spiceText = File.ReadAllLines(fFileName, Encoding.ASCII).ToList();

                spiceText.MakeLogicalLines();
                RemoveDuplSpaces(spiceText);
                CopyModelToStrings(aName, spiceText, destinationC);

                return destinationC;
            }

            public bool FindModel(TStringHandle aName, ref TModelType aModelType)
            {
                bool FindModel_result;

                FindModel_result = false;
                // A subcircuit wins over a .MODEL of the same name in the same file. When neither
                // set has the name, false is returned and aModelType is left as passed in.
                if (fSubcktModels.Contains(aName))
                {
                    FindModel_result = true;
                    aModelType = TModelType.eModelType_Subckt;
                }
                else if (fModels.Contains(aName))
                {
                    FindModel_result = true;
                    aModelType = TModelType.eModeType_Model;
                }
                return FindModel_result;
            }

            public void SaveModelToFile(string aName, string aFileName)
            {
                List<string> nSL = GetModelAsStrings(aName);
                // File.WriteAllLines creates or overwrites aFileName with the extracted lines.
                File.WriteAllLines(aFileName, nSL);
            }

            public void DoCopyModelToStrings(string aName, List<string> source, List<string> destination, List<string> nestedList)
            {
                TStringHandle nestedName;
                TStringHandle token;
                TStringHandle str;
                int scanLevel;
                int i, cnt;
                int startLine;
                int stopLine;
                int pos;
                int junk;

                // Finds the first top-level definition of aName in source and appends its lines to
                // destination, including the run of blank or '*' comment lines just above it. For
                // a matched subcircuit, names instantiated by its 'X' lines go into nestedList,
                // which CopyModelToStrings works through. Other subcircuits are skipped whole, so
                // their inner .MODEL lines are never matched.
                scanLevel = 0;
                startLine = 0;
                stopLine = 0;
                CharSet startChars = CharSet.CreateInstance('+', '*', ';');
                CharSet nestedChars = CharSet.CreateInstance('X', 'x');

                cnt = source.Count;
                for (i = 0; i < cnt; i++)
                {
                    str = source[i].Trim();
                    if (scanLevel < 1 && (str.ToUpperInvariant().IndexOf(".MODEL", StringComparison.InvariantCulture) + 1 == 1))
                    {
                        // Tokens are taken from a copy, so str keeps the full line for the .SUBCKT
                        // test below.
                        token = str;
                        PSpiceModelImport.GetToken(ref token, true);
                        nestedName = PSpiceModelImport.GetToken(ref token, true);
                        if (nestedName.SameText(aName))
                        {

                            startLine = i;
                            while (startLine > 0)
                            {
                                str = source[startLine - 1].Trim();
                                if (str.Length != 0 && str[0] != '*') break;
                                startLine -= 1;
                            }
                            stopLine = i;
                            // A .MODEL continues over the following lines that start with '+', '*'
                            // or ';', such as a "+ BF=100" continuation line.
                            while (stopLine < cnt - 2)
                            {
                                str = source[stopLine + 1].Trim();
                                if (str.Length <= 0 || !startChars.Contains(str[0])) break;
                                stopLine += 1;
                            }
                            // The first match ends the scan of source.
                            break;
                        }
                    }
                    if (str.ToUpperInvariant().IndexOf(".SUBCKT", StringComparison.InvariantCulture) + 1 == 1)
                    {
                        scanLevel += 1;
                        token = str;
                        PSpiceModelImport.GetToken(ref token, true);
                        nestedName = PSpiceModelImport.GetToken(ref token, true);
                        if (nestedName.SameText(aName))
                        {
                            startLine = i;
                            while (startLine > 0)
                            {
                                str = source[startLine - 1].Trim();
                                if (str.Length != 0 && str[0] != '*') break;
                                startLine -= 1;
                            }
                            stopLine = i;
                            // Extends stopLine to the .ENDS that balances this .SUBCKT, counting
                            // any nested .SUBCKT and .ENDS lines on the way.
                            while (stopLine < cnt - 1 && scanLevel > 0)
                            {
                                stopLine += 1;
                                str = source[stopLine].Trim();
                                // A line starting with 'X' or 'x' instantiates a subcircuit, and
                                // its last word after trimming is taken as that subcircuit's name.
                                // Example: "X1 1 2 3 OPAMP PARAMS: GAIN=10 ; buf" is cut at
                                // PARAMS: to "X1 1 2 3 OPAMP". The backward scan stops at the
                                // space before "OPAMP", giving pos 9 and junk 5, so "OPAMP" is
                                // added. A self-reference to aName is not listed, and a line
                                // without whitespace is taken whole.
                                if (str.Length > 0 && nestedChars.Contains(str[0]))
                                {
                                    pos = str.ToUpperInvariant().IndexOf("PARAMS:", StringComparison.InvariantCulture) + 1;
                                    if (pos > 0) str = str.Substring(0, pos - 1).Trim();
                                    pos = str.ToUpperInvariant().IndexOf(";", StringComparison.InvariantCulture) + 1;
                                    if (pos > 0) str = str.Substring(0, pos - 1).Trim();
                                    pos = str.Length;
                                    while (pos > 0)
                                    {
                                        if (Char.IsWhiteSpace(str[pos - 1])) break;
                                        pos -= 1;
                                    }
                                    junk = str.Length - pos;
                                    nestedName = str.Substring(pos + 1 - 1, junk);
                                    if (!aName.SameText(nestedName)) nestedList.Add(nestedName);
                                }
                                if (str.ToUpperInvariant().IndexOf(".SUBCKT", StringComparison.InvariantCulture) + 1 > 0) scanLevel += 1;
                                if (str.ToUpperInvariant().IndexOf(".ENDS", StringComparison.InvariantCulture) + 1 > 0) scanLevel -= 1;
                                // Stops at the last source line even if the levels never balance,
                                // so an unterminated subcircuit is copied to the end of the file.
                                if (stopLine >= cnt - 1) break;
                                if (scanLevel <= 0) break;
                            }
                            break;
                        }
                        // A subcircuit with another name is skipped to its balancing .ENDS, so
                        // nothing inside it is matched at top level.
                        while (i < cnt - 1 && scanLevel > 0)
                        {
                            i++;
                            str = source[i].Trim();
                            if (str.ToUpperInvariant().IndexOf(".SUBCKT", StringComparison.InvariantCulture) + 1 > 0) scanLevel += 1;
                            if (str.ToUpperInvariant().IndexOf(".ENDS", StringComparison.InvariantCulture) + 1 > 0) scanLevel -= 1;
                        }
                    }
                }

                // The inclusive range startLine..stopLine is copied from the unmodified source
                // lines; the trimming and PARAMS:/';' stripping above affect only name detection.
                if (startLine >= 0)
                { // copy over to destination
                    if (stopLine >= startLine)
                    {
                        for (i = startLine; i <= stopLine; i++)
                        {
                            destination.Add(source[i]);
                        }
                    }
                }
            }


            public void CopyModelToStrings(TStringHandle aName, List<string> source, List<string> destination)
            {
                // Copies aName and then, breadth first, every subcircuit it instantiates directly
                // or indirectly, all taken from this same file. nestedNames grows while it is
                // being walked, because each nested copy appends its own references. foundModels
                // is seeded with aName, so each name is copied once and cycles such as A using B
                // using A end. Example: if A uses B and C, and B uses C, the output is A, "*", B,
                // "*", C.
                var nestedTypeC = TModelType.eModelType_Subckt;
                List<string> nestedNames;
                HashSet<string> foundModels; // TStringHashTable
                int i;

                nestedNames = new List<string>();
                foundModels = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                DoCopyModelToStrings(aName, source, destination, nestedNames);

                foundModels.Add(aName);
                i = 0;

                while (i < nestedNames.Count)
                {
                    if (foundModels.Contains(nestedNames[i]))
                    { // done it already
                    }
                    else
                    {
                        // Only this file's name sets are consulted, so a nested subcircuit defined
                        // in another .lib is reported as missing. That warning is written only
                        // while a log section is attached.
                        var modelExists = FindModel(nestedNames[i], ref nestedTypeC);
                        if (modelExists)
                        {
                            destination.Add("*");
                            DoCopyModelToStrings(nestedNames[i], source, destination, nestedNames);
                            foundModels.Add(nestedNames[i]);
                        }
                        else
                            if (fLogSection != null) fLogSection.AddLogText(TLogTextType.eLogText_BulletWarning, "Nested PSpice subckt not found \"" + nestedNames[i] + "\".  Required by subckt \"" + aName + "\"");
                    }
                    i++;
                }
            }

            public void RemoveDuplSpaces(List<string> spiceText)
            {
                TStringHandle hLine;
                int pInt;
                int i, cnt;

                cnt = spiceText.Count;
                // Collapses each run of spaces to one space in every line except index 0 and lines
                // starting with '*'; tabs are not touched. Each pass removes the second space of
                // the first double space, e.g. "R1  1   2" becomes "R1 1   2", then "R1 1  2",
                // then "R1 1 2".
                for (i = 1; i < cnt; i++)
                {
                    hLine = spiceText[i];

                    // IndexOf + 1 != 1 means the line does not begin with '*'.
                    if (hLine.IndexOf("*", StringComparison.InvariantCulture) + 1 != 1) //no comment
                    {
                        do
                        {
                            pInt = hLine.IndexOf("  ", StringComparison.InvariantCulture) + 1;

                            if (pInt > 0)
                                hLine = hLine.Remove(pInt + 1 - 1, 1);

                        } while (!(pInt == 0));

                        spiceText[i] = hLine;
                    }
                }
            }


            // **** End Delphi Method Section ********************
            // **** Begin Delphi Property Accessor Section ******************** 

            public string FileName
            {
                get { return fFileName; }
                /* public set read only! */
            }

            public ILogSection LogSection
            {
                get { return fLogSection; }
                set { fLogSection = value; }
            }

            // **** End Delphi Property Accessor Section ********************
        };



        /// <summary>
        /// Sorted list of .lib paths, each paired with its TPSpiceModelFile. The base is built with
        /// eOnDuplicate_Ignore, and FindFileContainingModel searches in list order.
        /// </summary>
        public class TPSpiceModelFileList : SortedStringList<TPSpiceModelFile>
        {

            // **** Begin Delphi Class Field Section ******************** 

            private List<string> fLastDirectories;

            // **** End Delphi Class Field Section ********************
            // **** Begin Delphi Constructor/Destructor Section ******************************** 

            public TPSpiceModelFileList()
                : base(OnDuplicateAction.eOnDuplicate_Ignore)
            {
                // Directories of the last scan. The list is empty at start, so a first
                // SetDirectories call with an empty list matches it and scans nothing.
                fLastDirectories = new List<string>();
            }

            // **** End Delphi Constructor/Destructor Section **********************************
            // **** Begin Delphi Method Section ******************

            public new int Add(string s)
            {
                int Add_result;

                // Every file starts without a log section; the manager attaches one only while
                // saving.
                var mFile = new TPSpiceModelFile(s, null);
                Add_result = base.Add(s, mFile);
                return Add_result;
            }

            public void SetDirectories(List<string> aDirectories)
            {

                // An unchanged directory list, compared in order, keeps the existing file objects
                // and their parsed names. Any change clears the list, rescans all directories and
                // reparses every file.
                if (StringListsEqual(aDirectories, fLastDirectories)) return;

                fLastDirectories.Clear();
                fLastDirectories.AddRange(aDirectories);

                GenerateFileLists();
                GenerateModelLists();
            }

            public void GenerateDirectoryFileList(string aDirectory)
            {
                int i, cnt;
                string[] dir;

                // Recurses into every subdirectory and adds each file whose extension matches
                // ".lib" by SameText; other files are ignored.
                dir = Directory.GetFileSystemEntries(aDirectory, "*.*");
                cnt = dir.Length;
                for (i = 0; i < cnt; i++)
                {
                    if (File.GetAttributes(dir[i]).HasFlag(FileAttributes.Directory))
                    {
                        GenerateDirectoryFileList(dir[i]);
                    }
                    else if (Path.GetExtension(dir[i]).SameText(".lib"))
                    {
                        Add(dir[i]);
                    }
                }
            }

            public void GenerateFileLists()
            {
                int i, cnt;

                // Clear drops all files from the previous scan before the directories are walked
                // again. Directories that no longer exist are skipped without a message.
                Clear();
                cnt = fLastDirectories.Count;
                for (i = 0; i < cnt; i++)
                {
                    if (Directory.Exists(fLastDirectories[i]))
                    {
                        GenerateDirectoryFileList(fLastDirectories[i]);
                    }
                }
            }

            public void GenerateModelLists()
            {
                int i, cnt;

                cnt = Count;
                for (i = 0; i < cnt; i++)
                {
                    // Must run after GenerateFileLists so that every collected file gets its name
                    // sets filled.
                    GetObject(i).GenerateModelList();
                }
            }

            public TPSpiceModelFile FindFileContainingModel(TStringHandle aName, ref PSpiceModelImport.TModelType aModelType)
            {
                TPSpiceModelFile FindFileContainingModel_result;

                TPSpiceModelFile mFile;
                TPSpiceModelFile tmpFile = null;
                int i, cnt;

                cnt = Count;
                for (i = 0; i < cnt; i++)
                {
                    mFile = GetObject(i);
                    // The first file in list order that defines the name wins, and that file sets
                    // aModelType. With no match, null is returned and aModelType is unchanged.
                    if (mFile.FindModel(aName, ref aModelType))
                    {
                        tmpFile = mFile;
                        break;
                    }
                }
                FindFileContainingModel_result = tmpFile;
                return FindFileContainingModel_result;
            }


            // **** End Delphi Method Section ********************
        };


        /// <summary>
        /// Drives the import for one design. It collects requested models, sets up the shared file
        /// list on first use, writes each found model into fModelDirectory, and reports progress
        /// through fHandler.
        /// </summary>
        public class TPSpiceModelImportManager
        {

            // **** Begin Delphi Class Field Section ******************** 

            private TStringHandle fModelDirectory = "";
            private TStringHandle fInputDirectory = "";
            private IProject fProject;
            /// <summary>
            /// May be null, in which case status text and progress steps are skipped.
            /// </summary>
            private IHandler_Status fHandler;
            private ILogSection fLogSection;
            private TPSpiceModelList fModelList;
            /// <summary>
            /// Total progress increments that ImportModels spreads across the queued models.
            /// </summary>
            private int fMaxTicks;
            private bool fInitialized;
            private bool fIsLibPkg;
            private IDratatiaImporterOption fPref;

            // **** End Delphi Class Field Section ********************
            // **** Begin Delphi Constructor/Destructor Section ******************************** 

            public TPSpiceModelImportManager(TStringHandle aDesignFilename, IProject aProject, IDratatiaImporterOption aPref, IHandler_Status aHandler, int aMaxTicks, ILogSection aLogSection)
                : base()
            {
                fInitialized = false;
                fProject = aProject;
                fHandler = aHandler;
                fMaxTicks = aMaxTicks;
                fPref = aPref;
                fModelDirectory = "";
                fInputDirectory = "";
                fIsLibPkg = false;

                // The output folder is "PSpice Models" beside the project file. It is created only
                // when the combined path is rooted; without a project it stays the relative
                // "PSpice Models" and nothing is created here.
                fModelDirectory = Path.Combine(Path.GetDirectoryName(fProject?.DM_ProjectFullPath()).Unnull(), cModelsSubDirectory);
                if (Path.IsPathRooted(fModelDirectory))
                    Directory.CreateDirectory(fModelDirectory);

                // For an integrated library project, the written files are reached through the
                // added search path instead of being added as source documents.
                fIsLibPkg = GlobalVars.Client.GetDocumentKindFromDocumentPath(fProject?.DM_ProjectFullPath()).Unnull().SameText("INTEGRATEDLIBRARY");
                if (fIsLibPkg) AddModelsSubDirectoryToSearchPaths(fProject);

                // Folder of the design being imported; Initialize adds it as a search directory.
                if (!String.IsNullOrEmpty(aDesignFilename))
                    fInputDirectory = Path.GetDirectoryName(aDesignFilename).Unnull();

                fLogSection = aLogSection;

                fModelList = new TPSpiceModelList();
            }

            // **** End Delphi Constructor/Destructor Section **********************************
            // **** Begin Delphi Method Section ******************

            public void AddModel(TStringHandle aName, TStringHandle aPath)
            {
                // Only queues the model; nothing is searched or written until RunImport or
                // ImportModel.
                fModelList.AddModel(aName, aPath);
            }

            public TPSpiceModel ImportModel(TStringHandle aName, TStringHandle aPath)
            {
                TPSpiceModel ImportModel_result;

                // Imports at once rather than waiting for RunImport. A model that was already
                // written keeps its OutputPath and is returned without another search.
                if (!fInitialized) Initialize();
                TPSpiceModel model = fModelList.AddModel(aName, aPath);
                if (String.IsNullOrEmpty(model.OutputPath)) ImportSeparateModel(model);
                ImportModel_result = model;

                return ImportModel_result;
            }

            public TPSpiceModel FindModel(TStringHandle aName, TStringHandle aPath)
            {
                TPSpiceModel FindModel_result;

                FindModel_result = fModelList.FindModel(aName, aPath);
                return FindModel_result;
            }

            public void Initialize()
            {
                string aDir;

                // fPref is checked before fInitialized, so a null fPref throws even on later
                // calls.
                if (fPref == null) throw new InvalidOperationException("fPref is not initialized");
                if (fInitialized) return;

                if (fHandler != null) fHandler.Set_StatusText2("Importing PSpice Models");

                // From here on all log text goes into a subsection. With no log section the result
                // stays null and logging is skipped.
                fLogSection = fLogSection?.AddSubSection("Importing PSpice Models");

                List<string> dirList = new List<string>();

                int dirCount = fPref.Get_PSpiceModelDirectoryCount();
                for (int i = 0; i < dirCount; i++)
                {
                    aDir = fPref.Get_PSpiceModelDirectory(i);
                    // Only directories that exist are searched; missing ones are reported as
                    // warnings.
                    if (Directory.Exists(aDir))
                    {
                        fLogSection?.AddLogText(TLogTextType.eLogText_BulletSuccess, "Processing library directory - " + aDir);
                        dirList.Add(aDir);
                    }
                    else
                    {
                        fLogSection?.AddLogText(TLogTextType.eLogText_BulletWarning, "Library directory not found - " + aDir);
                    }
                }
                // The design's own folder is appended unless it is already listed, compared with
                // IndexOfIgnoreCase.
                if (!String.IsNullOrEmpty(fInputDirectory) && -1 == dirList.IndexOfIgnoreCase(fInputDirectory))
                    dirList.Add(fInputDirectory);

                // The list is shared with every manager and rescans only if this directory list
                // differs from the last one set.
                gv_ModelFileList.SetDirectories(dirList);

                fInitialized = true;
            }

            public void RunImport()
            {
                // With nothing queued, Initialize is not called, so no directories are scanned.
                if (fModelList.Count < 1) return;
                if (!fInitialized) Initialize();
                ImportModels();
            }

            private void ImportModels()
            {
                int oldTicks;
                int newTicks;
                int cnt;
                int i;
                TPSpiceModel aModel;

                cnt = fModelList.Count;
                oldTicks = 0;
                for (i = 0; i < cnt; i++)
                {
                    aModel = fModelList.Models[i];
                    if (String.IsNullOrEmpty(aModel.FOutputPath)) ImportSeparateModel(aModel);
                    // Progress is spread so the increments sum to fMaxTicks: with 3 models and
                    // fMaxTicks 10, newTicks is 3, 7, 10 and the increments are 3, 4, 3. Models
                    // already imported or already reported missing still advance the bar.
                    newTicks = (int)(Math.Round(((i + 1) / (double)cnt) * fMaxTicks, 0));
                    fHandler?.PercentInc(newTicks - oldTicks);
                    oldTicks = newTicks;
                }
            }

            private Boolean ImportSeparateModel(TPSpiceModel aModel)
            {
                TStringHandle aFoundPath = "";
                TStringHandle aOutputPath = "";
                Boolean aResult;


                aResult = false;
                // A model already reported missing is not searched again and returns false, so
                // each missing model produces one warning.
                if (aModel.LoggedNf) return aResult;
                aResult = SearchForModelAndImport(aModel.Name, out aFoundPath, out aOutputPath);
                if (aResult)
                {
                    // Setting OutputPath marks the model as done, so later ImportModel and
                    // ImportModels calls skip it.
                    aModel.OutputPath = aOutputPath;
                    fLogSection?.AddLogText(TLogTextType.eLogText_BulletSuccess, $"PSpice model \"{aModel.Name}\" found in \"{aFoundPath}\"");
                }
                else
                {
                    if (!aModel.LoggedNf)
                    {
                        fLogSection?.AddLogText(TLogTextType.eLogText_BulletWarning, "PSpice model not found \"" + aModel.Name + "\"");
                    }
                    aModel.LoggedNf = true;
                }
                return aResult;
            }

            private Boolean SearchForModelAndImport(string aName, out string foundPath, out string outPath)
            {
                TStringHandle outputName;
                TModelType aModelType;
                TPSpiceModelFile aFile;
                Boolean aResult;

                // Defaults to subcircuit; FindFileContainingModel overwrites it when a file
                // defines the name.
                aModelType = TModelType.eModelType_Subckt;
                foundPath = "";
                outPath = "";
                aResult = false;
                aFile = gv_ModelFileList.FindFileContainingModel(aName, ref aModelType);
                // Nothing is written if the output folder does not exist; the model then counts as
                // not found and is logged as missing.
                if (aFile != null && Directory.Exists(fModelDirectory))
                {
                    aResult = true;
                    foundPath = aFile.FileName;
                    // The extension comes from the model type's enum index, so a subcircuit named
                    // "LM741/NS" is written as "LM741_NS.ckt", and a .MODEL definition gets
                    // ".mdl".
                    outputName = aName + "." + cFileExtStringsForModelType[(int)aModelType];
                    ReplaceInvalidFilenameChars(ref outputName);
                    outputName = Path.Combine(fModelDirectory, outputName);
                    outPath = outputName;
                    // The log section is attached only for this save, so nested-subcircuit
                    // warnings land in this import's log. It is then detached because the file
                    // object is shared by every manager.
                    aFile.LogSection = fLogSection;
                    aFile.SaveModelToFile(aName, outputName);
                    aFile.LogSection = null;
                    // Non-library projects get the written file as a source document. foundPath is
                    // returned for the success message.
                    if (!fIsLibPkg) fProject?.DM_AddSourceDocument(outputName);
                }

                return aResult;
            }

            // **** End Delphi Method Section ********************
        };
    }

}
