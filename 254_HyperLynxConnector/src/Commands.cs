using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using HyperLynxConnector.Helpers;
using HyperLynxConnector.WPF;
using RT_Workspace;

namespace HyperLynxConnector
{
    /// <summary>
    /// The connector's common steps: its settings and the HyperLynx install, component types and values in
    /// HyperLynx's form, designator order, and showing components and nets in the editors.
    /// </summary>
    public static class Commands
    {
        private static readonly Regex ValueRegex = new Regex(@"^\s*([-+]?\d*[.,]?\d+(?:[eE][-+]?\d+)?)\s*([pnuµμmkKMGT]?)", RegexOptions.Compiled);

        private static readonly string[] Prefixes = { "p", "n", "u", "m", "", "K", "M", "G", "T" };

        /// <summary>
        /// Reads the [SETTINGS] the settings dialog saves (export folder, HyperLynx folder, the types with
        /// series values) and looks for the HyperLynx install in the HyperLynx folder.
        /// </summary>
        public static void GetSettings(HyperLynxConnectorViewModel viewModel)
        {
            if (File.Exists(viewModel.default_settingsini))
            {
                foreach (string line in File.ReadAllLines(viewModel.default_settingsini))
                {
                    int eq = line.IndexOf('=');
                    if (eq <= 0) continue;
                    string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                    if (key == "export_folder" && value != "") viewModel.export_folder = value;
                    else if (key == "default_mentor_folder" && value != "") viewModel.hyperlynx_folder = value;
                    else if (key == "enablesSeries") viewModel.enablesSeries = value;
                }
            }
            CheckHyperLynxInstall(viewModel, viewModel.hyperlynx_folder, false);
        }

        /// <summary>
        /// Finds HyperLynx (bsw.exe, with winibis.exe and bsw.ini beside it) under the folder. Where the
        /// folder holds several installs and <paramref name="choose"/> is set, the user picks one.
        /// </summary>
        public static void CheckHyperLynxInstall(HyperLynxConnectorViewModel viewModel, string folder, bool choose)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return;
            var found = new System.Collections.Generic.List<string>();
            FindFiles(folder, "bsw.exe", found);
            found.Sort();
            if (found.Count == 0) return;
            string bswexe = found[found.Count - 1];
            if (found.Count > 1 && choose)
            {
                var dialog = new SelectHyperLynx(found);
                if (dialog.ShowDialog() != true || string.IsNullOrEmpty(dialog.Path)) return;
                bswexe = dialog.Path;
            }
            string installFolder = Path.GetDirectoryName(bswexe);
            viewModel.bswexe = bswexe;
            if (File.Exists(Path.Combine(installFolder, "winibis.exe"))) viewModel.winibis = Path.Combine(installFolder, "winibis.exe");
            if (File.Exists(Path.Combine(installFolder, "bsw.ini"))) viewModel.bswini = Path.Combine(installFolder, "bsw.ini");
        }

        /// <summary>
        /// The files of the name under the folder, leaving out the subfolders that cannot be read.
        /// </summary>
        private static void FindFiles(string folder, string name, System.Collections.Generic.List<string> found)
        {
            try
            {
                found.AddRange(Directory.GetFiles(folder, name));
                foreach (string sub in Directory.GetDirectories(folder))
                    FindFiles(sub, name, found);
            }
            catch (System.UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Whether a file can be written in the folder.
        /// </summary>
        public static bool CheckFolderRights(string folder)
        {
            try
            {
                string probe = Path.Combine(folder, Path.GetRandomFileName());
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The type (T) the designator map gives the designator's letters, "" where none does.
        /// </summary>
        public static string GetComponentType(string refDes, HyperLynxConnectorViewModel viewModel)
        {
            string letters = new string((refDes ?? "").Where(char.IsLetter).ToArray());
            return viewModel.MapDesignators.FirstOrDefault(m => m.Designator == letters)?.T ?? "";
        }

        /// <summary>
        /// A resistor's, capacitor's, inductor's or bead's value in HyperLynx's form: the number with its
        /// prefix (10kΩ gives 10K, 100nF 100n, 4.7 µH 4.7u); other types' values and text that holds no
        /// number stay as written.
        /// </summary>
        public static string ConvertValue(string type, string value)
        {
            if (value == null) return "";
            if (type != "R" && type != "C" && type != "L" && type != "BD") return value.Trim();
            var match = ValueRegex.Match(value);
            if (!match.Success) return value.Trim();
            return match.Groups[1].Value.Replace(',', '.') + NormalPrefix(match.Groups[2].Value);
        }

        /// <summary>
        /// A value with its prefix as a plain number (10K gives 10000); "0" where it holds none.
        /// </summary>
        public static string ConvertToDigit(string value)
            => TryParse(value, out double result) ? result.ToString(CultureInfo.InvariantCulture) : "0";

        /// <summary>
        /// A resistor's value in ohms (1.5K gives 1500); 0 where the text holds no number.
        /// </summary>
        public static float TryResistorValue(string value)
            => TryParse(value, out double result) ? (float)result : 0;

        /// <summary>
        /// A current in amperes (200mA gives 0.2), as the chain's current column holds it.
        /// </summary>
        public static string ConvertCurrent(string value) => ConvertToDigit(value);

        /// <summary>
        /// Designators in their natural order: by letters, then by number (R2 before R10).
        /// </summary>
        public static int CompareDes(string a, string b)
        {
            string la = new string((a ?? "").TakeWhile(c => !char.IsDigit(c)).ToArray());
            string lb = new string((b ?? "").TakeWhile(c => !char.IsDigit(c)).ToArray());
            int result = string.Compare(la, lb, System.StringComparison.OrdinalIgnoreCase);
            if (result != 0) return result;
            long.TryParse(new string((a ?? "").Skip(la.Length).TakeWhile(char.IsDigit).ToArray()), out long na);
            long.TryParse(new string((b ?? "").Skip(lb.Length).TakeWhile(char.IsDigit).ToArray()), out long nb);
            return na != nb ? na.CompareTo(nb) : string.Compare(a, b, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Zooms the board to its component of the designator, dimming the rest.
        /// </summary>
        public static void ShowPCBComponentOnBoard(IPCB_Board board, string refDes)
        {
            var component = PCB.IPCB_BoardHelper.GetPcbComponentByRefDes(board, refDes);
            if (component != null) Highlight(board, component);
        }

        /// <summary>
        /// Zooms the board to the net of the name, dimming the rest.
        /// </summary>
        public static void ShowNetsOnBoard(IPCB_Board board, string netName)
        {
            IPCB_BoardIterator iterator = board.BoardIterator_Create();
            try
            {
                iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(TObjectId.eNetObject));
                for (var prim = iterator.FirstPCBObject(); prim != null; prim = iterator.NextPCBObject())
                {
                    if (prim is IPCB_Net net && net.GetState_Name() == netName)
                    {
                        Highlight(board, net);
                        return;
                    }
                }
            }
            finally
            {
                board.BoardIterator_Destroy(ref iterator);
            }
        }

        /// <summary>
        /// Selects the component of the designator on the current schematic sheet and zooms to it.
        /// </summary>
        public static void ShowSCHComponentOnSheme(string refDes)
        {
            var document = DXPHelper.SchServer?.GetCurrentSchDocument();
            if (document == null) return;
            var iterator = document.SchIterator_Create();
            try
            {
                SCH.ISch_IteratorHelper.AddFilter_ObjectSet(iterator, new SCH.TObjectSet(Rt_Schematic.TObjectId.eSchComponent));
                for (var schObject = iterator.FirstSchObject(); schObject != null; schObject = iterator.NextSchObject())
                {
                    if (schObject is Rt_Schematic.ISch_Component component && component.GetState_SchDesignator()?.GetState_Text() == refDes)
                    {
                        component.SetState_Selection(true);
                        DXP.Utils.RunCommand("Sch:Zoom", "Action=Selected");
                        return;
                    }
                }
            }
            finally
            {
                document.SchIterator_Destroy(ref iterator);
            }
        }

        private static void Highlight(IPCB_Board board, IPCB_Primitive primitive)
        {
            board.AddObjectToHighlightObjectList(primitive);
            board.SetState_Navigate_HighlightObjectList(new THighlightMethodSet(THighlightMethod.eHighlight_Zoom, THighlightMethod.eHighlight_Dim), true);
        }

        private static string NormalPrefix(string prefix) => prefix == "µ" || prefix == "μ" ? "u" : prefix == "k" ? "K" : prefix;

        private static bool TryParse(string value, out double result)
        {
            result = 0;
            var match = ValueRegex.Match(value ?? "");
            if (!match.Success || !double.TryParse(match.Groups[1].Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                return false;
            result *= System.Math.Pow(1000, System.Array.IndexOf(Prefixes, NormalPrefix(match.Groups[2].Value)) - 4);
            return true;
        }
    }
}
