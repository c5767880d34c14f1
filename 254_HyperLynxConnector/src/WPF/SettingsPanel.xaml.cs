/*
 * Drives a settings window for an external simulation tool. On load it reports whether the tool's
 * executable and its bsw.ini file exist, enables folder and differential-pair editing only when
 * the ini file is present, and fills a folder tree and a designator mapping list held in the
 * shared view model. Editing handlers change only those view-model collections in memory. On OK,
 * OkClick writes a small settings file, and then Save_BSWINI rewrites bsw.ini: it replaces the
 * designator map, differential pair and library sections with the edited collections and copies
 * the lines around them. BrowseFolder repeats the load steps for a newly chosen install folder.
 */
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;
using Melnotro.Controls.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;
using Color = System.Windows.Media.Color;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using TreeView = Melnotro.Controls.Wpf.TreeView;
using Melnotro.DXP;
using Melnotro.Panels;
using System.Windows.Interop;
using System.ComponentModel.Design;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Documents;

namespace HyperLynxConnector.WPF
{
    public partial class SettingsPanel : Melnotro.Controls.Wpf.Window
    {
        #region Avoid "checked unchecked"-Loop
        /// <summary>
        /// Set while a dispatched check-state handler updates child nodes; a handler that runs
        /// while it is set does nothing.
        /// </summary>
        bool _isCheckingNodes = false;
        #endregion
        /// <summary>
        /// Shared state for the window: the bsw paths, the folder dictionary and tree, the mapping
        /// rows and list, and the differential pairs all live here, so reloads and saves read and
        /// write it rather than the controls.
        /// </summary>
        private readonly HyperLynxConnectorViewModel viewModel;
        public SettingsPanel(HyperLynxConnectorViewModel viewModel)
        {
            InitializeComponent();
            this.viewModel = viewModel;
        }
      
        /// <summary>
        /// The view model becomes the data context only once the window has loaded, and
        /// SettingsLoad then fills the collections the bindings show.
        /// </summary>
        private void SettingsPanel_OnLoaded(object sender, RoutedEventArgs e)
        {
            DataContext = viewModel;
            SettingsLoad();
        }
        /// <summary>
        /// Sets the version label from the executable's product version and shows the trial link
        /// whenever no usable version is found. The folder buttons and the differential tab are
        /// enabled only when bsw.ini exists, and the information box appears only when the
        /// executable exists but the ini file does not.
        /// </summary>
        private void SettingsLoad()
        {
            if (File.Exists(viewModel.bswexe))
            {
                FileVersionInfo bswexeVersion = FileVersionInfo.GetVersionInfo(viewModel.bswexe);
                if (!string.IsNullOrEmpty(bswexeVersion.ProductVersion))
                {
                    Hyperlynxversion.Content = "install " + bswexeVersion.ProductVersion + " has been found";
                    LinkGetTrial.Visibility = Visibility.Hidden;
                }
                else
                {
                    Hyperlynxversion.Content = "version is incorrect";
                    LinkGetTrial.Visibility = Visibility.Visible;
                }
            }
            else
            {
                Hyperlynxversion.Content = "has not been found";
                LinkGetTrial.Visibility = Visibility.Visible;
            }

            if (File.Exists(viewModel.bswini))
            {
                ButtonAddWithSubfolders.IsEnabled = true;
                ButtonAddfolders.IsEnabled = true;
                ButtonRemove.IsEnabled = true;
                TabDifferential.IsEnabled = true;
            }
            else
            {
                ButtonAddWithSubfolders.IsEnabled = false;
                ButtonAddfolders.IsEnabled = false;
                ButtonRemove.IsEnabled = false;
                TabDifferential.IsEnabled = false;
                if (File.Exists(viewModel.bswexe))
                    MessageBox.Show("The ‘bsw.ini’ file is not found. Please run selected version of Hyperlynx for the first time to generate it.", "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            // The tree is rebuilt from the dictionary loaded here, so the load must come first.
            HyperLynx_Import.Load_IBIS_folder_list(viewModel);
            CreateTreeFolders();

            // A fresh list of display strings such as "R = Resistor", where Convertcode turns a
            // stored code like "1" into its name; Save_BSWINI turns them back into "R=1".
            viewModel.Mappings_list = new ObservableCollection<string>();
            foreach (MapDesignatorRow row in viewModel.MapDesignators)
            {
                viewModel.Mappings_list.Add(row.Designator + " = " + Convertcode(row.Type));
            }
        }
        /// <summary>
        /// Rebuilds the top-level tree from ibis_folder_list, whose keys are folder paths and whose
        /// values are check states. A key ending in "library" marks a folder kept with its
        /// subfolders: the suffix is stripped, so "D:\Models\library" becomes "D:\Models\", and
        /// BuildTree walks it restoring the saved check states. Any other key becomes one level-0
        /// node that is always checked whatever its stored value, and it is skipped if the same
        /// path is already anywhere in the tree.
        /// </summary>
        void CreateTreeFolders()
        {
            viewModel.ibis_folder_list2.Clear();
            foreach (string fd in viewModel.ibis_folder_list.Keys)
            {
                var fdname = fd;
                var withSubfolders = false;
                if (fd.EndsWith("library"))
                {
                    fdname = fd.Substring(0, fd.Length - "library".Length);
                    withSubfolders = true;
                }
                var directory = new DirectoryInfo(fdname);
                if (withSubfolders)
                {
                    BuildTree(directory, viewModel.ibis_folder_list2, true);
                }
                else
                {
                    var root = new IBISFolder
                    {
                        Checked = true,
                        Content = new DirectoryItem(fdname),
                        Level = 0
                    };
                    if (!CheckUniqueNode(fdname))
                        viewModel.ibis_folder_list2.Add(root);
                }
            }
        }
        /// <summary>
        /// Translates both ways between a numeric type code and its display name, so one function
        /// serves both loading and saving: "4" gives "Inductor" and "Inductor" gives "4". Null and
        /// empty input come back unchanged, as does any string not in the table, such as "5".
        /// </summary>
        internal static string? Convertcode(string str)
        {
            if (str == null) return null;
            if (str == "") return "";
            if (str == "0") return "IC";
            if (str == "1") return "Resistor";
            if (str == "2") return "Capacitor";
            if (str == "4") return "Inductor";
            if (str == "6") return "Bead";
            if (str == "3") return "Connector";
            if (str == "9") return "Test Point";
            if (str == "IC") return "0";
            if (str == "Resistor") return "1";
            if (str == "Capacitor") return "2";
            if (str == "Inductor") return "4";
            if (str == "Bead") return "6";
            if (str == "Connector") return "3";
            if (str == "Test Point") return "9";
            return str;
        }
        /// <summary>
        /// Rewrites bsw.ini in place from the view model, and does nothing if the file is absent.
        /// The three sections are located in the old lines, their headers and bodies are dropped,
        /// and new text is spliced in. The rebuild therefore relies on the sections appearing in
        /// the order designator map, differential pairs, library.
        /// </summary>
        internal void Save_BSWINI()
        {
            string end_bswini_text = "";
            // Section texts start with a newline so they can be appended directly to the
            // accumulated file text.
            string mappings_txt = "\n[BSW_REF_DESIG_MAP]";
            // The library section always starts with these fixed keys; AddLibraryPaths appends one
            // ModLibPath line per tree node after them.
            string library_txt = $"{"\n[BSW_LIBRARY]"}\nDynamicMode=0\nSubdirectorySearchDepth=-1\nHypLibPath=";
            if (!File.Exists(viewModel.bswini)) return;
            string bswiniPath = viewModel.bswini;
            if (!string.IsNullOrEmpty(bswiniPath))
            {
                if (!Directory.Exists(Path.GetDirectoryName(bswiniPath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(bswiniPath));
            }
            string[] bswini_lines = File.ReadAllLines(bswiniPath);
            int start_mappings = 0, end_mappings = 0, start_diff = 0, end_diff = 0, start_library = 0, end_library = 0;

            // Each start index is the header line, and each end index is the next later line
            // containing both brackets, that is, the following section header. A section that is
            // not found leaves both indexes at 0.
            GetIndexOfMappings(bswini_lines, ref start_mappings, ref end_mappings);
            GetIndexOfDiff(bswini_lines, ref start_diff, ref end_diff);
            GetIndexOfLibrary(bswini_lines, ref start_library, ref end_library);

            // Entries without "=" are skipped; "R = Resistor" becomes "R=1" after trimming and
            // code conversion.
            foreach (string t in viewModel.Mappings_list)
            {
                string[] designatorAndType = t.Split('=');
                if (designatorAndType.Count() > 1)
                {
                    mappings_txt += "\n" + designatorAndType[0].Trim() + "=" + Convertcode(designatorAndType[1].Trim());
                }
            }
            int i = 0;
            
            // Numbers the nodes depth-first through the shared counter i, which is why i is reset
            // before the copying loops reuse it.
            AddLibraryPaths(viewModel.ibis_folder_list2, 0);
            i = 0;
            // Copies the lines before the designator map header; the first line is taken without a
            // leading newline so the file does not start with a blank line.
            for (; i < start_mappings; i++)
            {
                if (end_bswini_text == "") end_bswini_text = bswini_lines[i];
                else end_bswini_text += "\n" + bswini_lines[i];
            }
            end_bswini_text += mappings_txt;

            // With an existing differential section, its old body is replaced in place. The lines
            // between the map and differential sections, and between the differential and library
            // sections, are kept.
            if (start_diff != 0)
            {
                for (i = end_mappings; i < start_diff; i++)
                {
                    end_bswini_text += "\n" + bswini_lines[i];
                }
                // Pairs are renumbered from 1 in list order, so two pairs give Pair1 and Pair2;
                // with no pairs, even the section header is left out.
                if (viewModel.DefaultsDifferentialPairs.Count > 0)
                {
                    end_bswini_text += "\n[DIFF_PAIR_WILDCARDS]";
                    i = 1;
                    foreach (string pair in viewModel.DefaultsDifferentialPairs)
                    {
                        end_bswini_text += "\nPair" + i.ToString() + "=" + pair;
                        i++;
                    }
                }

                for (i = end_diff; i < start_library; i++)
                {
                    end_bswini_text += "\n" + bswini_lines[i];
                }
            }
            else
            {
                // Without a differential section, the lines between the map and library sections
                // are kept, and a new differential section is placed just before the library
                // section.
                for (i = end_mappings; i < start_library; i++)
                {
                    end_bswini_text += "\n" + bswini_lines[i];
                }
                if (viewModel.DefaultsDifferentialPairs.Count > 0)
                {
                    end_bswini_text += "\n[DIFF_PAIR_WILDCARDS]";
                    i = 1;
                    foreach (string pair in viewModel.DefaultsDifferentialPairs)
                    {
                        end_bswini_text += "\nPair" + i.ToString() + "=" + pair;
                        i++;
                    }
                }
            }
            end_bswini_text += library_txt;
            // Copies whatever follows the library section, starting at the next header.
            for (i = end_library; i < bswini_lines.Count(); i++)
            {
                if (end_bswini_text == "") end_bswini_text = bswini_lines[i];
                else end_bswini_text += "\n" + bswini_lines[i];
            }
            end_bswini_text += "\n";
            // A write failure is only reported; OkClick still closes the window afterwards.
            try
            {
                File.WriteAllText(bswiniPath, end_bswini_text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No access on edit to file: \n" + bswiniPath + "\n\nERROR: " + ex.Message + "\n\nSettings were not saved", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Writes one ModLibPath line per node, depth-first, as name, check flag 1 or 0, the
            // node's own 1-based number i+1, its parent's number (0 at the top) and its level,
            // adding ",library" to a level-0 node that has subfolders. Example: for root A with
            // child B, followed by root C, A gets ModLibPath00 with number 1 and parent 0, B gets
            // ModLibPath01 with number 2 and parent 1, and C gets ModLibPath02 with number 3 and
            // parent 0. The index is padded to two digits.
            void AddLibraryPaths(ObservableCollection<IBISFolder> nodes, int parent_i)
            {
                foreach (IBISFolder node in nodes)
                {
                    string check = "0";
                    if (node.Checked) check = "1";
                    library_txt += "\nModLibPath" + i.ToString("00") + "=" + node.Name + "," + check + "," + (i + 1).ToString() + "," + parent_i.ToString() + "," + node.Level.ToString();
                    if (node.SubFolders.Count > 0 && node.Level == 0)
                        library_txt += ",library";
                    i++;
                    AddLibraryPaths(node.SubFolders, i);
                }
            }
        }
      
        /// <summary>
        /// Scans for the exact library header line and stops at the first later line containing
        /// both '[' and ']'; if none follows, the end index keeps the value passed in.
        /// </summary>
        private static void GetIndexOfLibrary(string[] bswini_lines, ref int start_library, ref int end_library)
        {
            for (int j = 0; j < bswini_lines.Count(); j++)
            {
                if (bswini_lines[j] == "[BSW_LIBRARY]")
                {
                    start_library = j;
                }
                else if (start_library != 0 && bswini_lines[j].Contains('[') && bswini_lines[j].Contains(']'))
                {
                    end_library = j;
                    return;
                }
            }
        }
        /// <summary>
        /// Same scan as for the library section, for the differential pair header.
        /// </summary>
        private static void GetIndexOfDiff(string[] bswini_lines, ref int start_diff, ref int end_diff)
        {
            for (int j = 0; j < bswini_lines.Count(); j++)
            {
                if (bswini_lines[j] == "[DIFF_PAIR_WILDCARDS]")
                {
                    start_diff = j;
                }
                else if (start_diff != 0 && bswini_lines[j].Contains('[') && bswini_lines[j].Contains(']'))
                {
                    end_diff = j;
                    return;
                }
            }
        }
        /// <summary>
        /// Same scan as for the library section, for the designator map header.
        /// </summary>
        private static void GetIndexOfMappings(string[] bswini_lines, ref int start_mappings, ref int end_mappings)
        {
            for (int j = 0; j < bswini_lines.Count(); j++)
            {
                if (bswini_lines[j] == "[BSW_REF_DESIG_MAP]")
                {
                    start_mappings = j;
                }
                else if (start_mappings != 0 && bswini_lines[j].Contains('[') && bswini_lines[j].Contains(']'))
                {
                    end_mappings = j;
                    return;
                }
            }
        }
        /// <summary>
        /// Adds the given folder, or one picked in a dialog, to the tree; only Cancel aborts the
        /// dialog, and an empty or missing path is ignored. With subfolders, the whole directory
        /// tree is added with each node checked. Without them, a single checked level-0 node is
        /// added unless the path is already present anywhere in the tree.
        /// </summary>
        public void AddFolder(bool includesubfolders, string folder = null)
        {
            if (folder == null)
            {
                System.Windows.Forms.FolderBrowserDialog fileDialog = new System.Windows.Forms.FolderBrowserDialog();
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                folder = fileDialog.SelectedPath;
            }
            
            if (string.IsNullOrEmpty(folder)) return;
            if (!Directory.Exists(folder)) return;
            var directory = new DirectoryInfo(folder);
            if (includesubfolders)
            {
                BuildTree(directory, viewModel.ibis_folder_list2);
            }
            else
            {
                var root = new IBISFolder
                {
                    Content = new DirectoryItem(folder),
                    Checked = true,
                    Level = 0
                };
                if (!CheckUniqueNode(folder))
                    viewModel.ibis_folder_list2.Add(root);

            }
        }
        /// <summary>
        /// Adds a node for directoryInfo to addInMe and recurses into its subdirectories, each
        /// child going into the new node's SubFolders. With checktrue, a directory takes its check
        /// state from ibis_folder_list under its own name or its name plus "library", and one found
        /// under neither key is left out along with everything below it. Without checktrue, each
        /// node is checked and every subdirectory is included. A path already in the tree is not
        /// added again, though its subtree is still built under the detached node.
        /// </summary>
        private void BuildTree(DirectoryInfo directoryInfo, ObservableCollection<IBISFolder> addInMe, bool checktrue = false)
        {
            var itemInfo = new IBISFolder
            {
                Checked = true,
                Content = new DirectoryItem(directoryInfo.FullName)
            };
            // bb records whether the directory may be added; it stays true when no saved states
            // are consulted.
            bool bb = true;
            if (checktrue)
            {
                // The stored keys are node names, which end in one backslash, as a subfolder's
                // FullName does not.
                var path_withlibrary = itemInfo.Content.Name + "library";
                if (viewModel.ibis_folder_list.ContainsKey(itemInfo.Content.Name))
                {
                    itemInfo.Checked = viewModel.ibis_folder_list[itemInfo.Content.Name];
                }
                else if (viewModel.ibis_folder_list.ContainsKey(path_withlibrary))
                {
                    itemInfo.Checked = viewModel.ibis_folder_list[path_withlibrary];
                }
                else
                {
                    bb = false;
                }
            }
            if (!CheckUniqueNode(directoryInfo.FullName) & bb)
                addInMe.Add(itemInfo);
            // A missing directory still gets its node but is not enumerated, since GetDirectories
            // would throw for it.
            if ((checktrue && !bb) || !directoryInfo.Exists) return;
            
            foreach (DirectoryInfo subdir in directoryInfo.GetDirectories())
            {
                BuildTree(subdir, itemInfo.SubFolders, checktrue);
            }
        }
        /// <summary>
        /// Returns true when a node with path v already exists anywhere in the whole tree, not only
        /// among the roots. The comparison ignores trailing backslashes, so "C:\A" and "C:\A\"
        /// match. Callers add a node only when it returns false.
        /// </summary>
        private bool CheckUniqueNode(string v)
        {
            foreach (IBISFolder item in viewModel.ibis_folder_list2)
            {
                if (ChoiceNode(item, v))
                    return true;
            }
            return false;

            static bool ChoiceNode(IBISFolder node, string name)
            {
                if (node.Name.TrimEnd('\\') == name.TrimEnd('\\'))
                    return true;
                foreach (IBISFolder sub in node.SubFolders)
                {
                    if (sub.Name.TrimEnd('\\') == name.TrimEnd('\\'))
                        return true;
                    if (ChoiceNode(sub, name))
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Re-detects the install from a chosen folder and reloads everything that depends on it.
        /// The three paths are first set to a placeholder that is not an existing file, so any path
        /// the install check leaves unset is reported as missing by the existence tests below.
        /// Unlike SettingsLoad, this also reloads the differential pairs and mappings, and it
        /// enables or disables the mappings tab along with the other controls.
        /// </summary>
        private void BrowseFolder(object sender, RoutedEventArgs e)
        {
            var folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            var dialog_res = folderDialog.ShowDialog();
            if (!(dialog_res == System.Windows.Forms.DialogResult.OK))
                return;
            viewModel.bswexe = "not found";
            viewModel.winibis = "not found";
            viewModel.bswini = "not found";
            Hyperlynxversion.Content = "has not been found";
            LinkGetTrial.Visibility = Visibility.Visible;

            Commands.CheckHyperLynxInstall(viewModel, folderDialog.SelectedPath, true);

            // The folder dictionary must be loaded before the tree is rebuilt, and the mapping
            // rows before the display list is rebuilt.
            HyperLynx_Import.Load_IBIS_folder_list(viewModel);
            CreateTreeFolders();

            HyperLynx_Import.Load_DifferentialPairs(viewModel);
            HyperLynx_Import.Load_Mappings(viewModel);

            viewModel.Mappings_list = new ObservableCollection<string>();
            foreach (MapDesignatorRow row in viewModel.MapDesignators)
            {
                viewModel.Mappings_list.Add(row.Designator + " = " + Convertcode(row.Type));
            }

            if (File.Exists(viewModel.bswexe))
            {
                FileVersionInfo bswexeVersion = FileVersionInfo.GetVersionInfo(viewModel.bswexe);
                string version = bswexeVersion.ProductVersion;
                if (!string.IsNullOrEmpty(version))
                {
                    Hyperlynxversion.Content = "install " + bswexeVersion.ProductVersion + " has been found";
                    LinkGetTrial.Visibility = Visibility.Hidden;
                }
                else
                {
                    Hyperlynxversion.Content = "version is not defined";
                    LinkGetTrial.Visibility = Visibility.Visible;
                }
            }
            else
            {
                Hyperlynxversion.Content = "has not been found";
                LinkGetTrial.Visibility = Visibility.Visible;
            }

            if (File.Exists(viewModel.bswini))
            {
                ButtonAddWithSubfolders.IsEnabled = true;
                ButtonAddfolders.IsEnabled = true;
                ButtonRemove.IsEnabled = true;
                TabMappings.IsEnabled = true;
                TabDifferential.IsEnabled = true;
            }
            else
            {
                ButtonAddWithSubfolders.IsEnabled = false;
                ButtonAddfolders.IsEnabled = false;
                ButtonRemove.IsEnabled = false;
                TabMappings.IsEnabled = false;
                TabDifferential.IsEnabled = false;

                if (File.Exists(viewModel.bswexe))
                    MessageBox.Show("The ‘bsw.ini’ file is not found. Please run selected version of Hyperlynx for the first time to generate it.", "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        private void AddFolder_OnClick(object sender, RoutedEventArgs e)
        {
            AddFolder(false);
        }
        private void AddSubFolder_OnClick(object sender, RoutedEventArgs e)
        {
            AddFolder(true);
        }
        /// <summary>
        /// Only top-level nodes are in ibis_folder_list2, so a selected subfolder is not found
        /// there and nothing is removed.
        /// </summary>
        private void FolderRemove_OnClick(object sender, RoutedEventArgs e)
        {
            var folder = FolderTree.SelectedItem;
            if (folder is IBISFolder fold)
                viewModel.ibis_folder_list2.Remove(fold);
        }
        /// <summary>
        /// Updates the entry whose trimmed designator exactly equals the text box, or appends a new
        /// one; i tracks the position of the entry being examined so a match can be replaced in
        /// place. If no type button is checked, a match is left unchanged and nothing is appended.
        /// </summary>
        private void MappingsAddApplyClick(object sender, RoutedEventArgs e)
        {
            int i = 0;
            foreach (string mapp in viewModel.Mappings_list)
            {
                string[] designatorAndType = mapp.Split('=');
                if (designatorAndType.Count() > 0)
                {
                    if (Text_Ref.Text == designatorAndType[0].Trim())
                    {
                        if (IC.IsChecked.Value) viewModel.Mappings_list[i] = Text_Ref.Text + " = IC";
                        if (Resistor.IsChecked.Value) viewModel.Mappings_list[i] = Text_Ref.Text + " = Resistor";
                        if (Capacitor.IsChecked.Value) viewModel.Mappings_list[i] = Text_Ref.Text + " = Capacitor";
                        if (Inductor.IsChecked.Value) viewModel.Mappings_list[i] = Text_Ref.Text + " = Inductor";
                        if (FerriteBead.IsChecked.Value) viewModel.Mappings_list[i] = Text_Ref.Text + " = Bead";
                        if (Connector.IsChecked.Value) viewModel.Mappings_list[i] = Text_Ref.Text + " = Connector";
                        if (TestPoint.IsChecked.Value) viewModel.Mappings_list[i] = Text_Ref.Text + " = Test Point";
                        return;
                    }
                }
            i++;
            }
            if (IC.IsChecked.Value) viewModel.Mappings_list.Add(Text_Ref.Text + " = IC");
            if (Resistor.IsChecked.Value) viewModel.Mappings_list.Add(Text_Ref.Text + " = Resistor");
            if (Capacitor.IsChecked.Value) viewModel.Mappings_list.Add(Text_Ref.Text + " = Capacitor");
            if (Inductor.IsChecked.Value) viewModel.Mappings_list.Add(Text_Ref.Text + " = Inductor");
            if (FerriteBead.IsChecked.Value) viewModel.Mappings_list.Add(Text_Ref.Text + " = Bead");
            if (Connector.IsChecked.Value) viewModel.Mappings_list.Add(Text_Ref.Text + " = Connector");
            if (TestPoint.IsChecked.Value) viewModel.Mappings_list.Add(Text_Ref.Text + " = Test Point");
        }
        /// <summary>
        /// Removes the first entry equal to the selected string.
        /// </summary>
        private void MappingsDeleteClick(object sender, RoutedEventArgs e)
        {
            if (MapList.SelectedItem == null) return;
            viewModel.Mappings_list.Remove(MapList.SelectedItem.ToString());
        }
        /// <summary>
        /// Loads the selected entry into the editor: the designator goes into the text box and the
        /// matching type button is checked. A type outside the seven names leaves the buttons as
        /// they were.
        /// </summary>
        private void MapListSelectChanged(object sender, RoutedEventArgs e)
        {
            if (MapList.SelectedItem == null) return;
            string maplist = MapList.SelectedItem.ToString();
            string[] designatorAndType = maplist.Split('=');
            if (designatorAndType.Count() > 1)
            {
                if (designatorAndType[0] != null) Text_Ref.Text = designatorAndType[0].Trim();
                if (designatorAndType[1] != null)
                {
                    if (designatorAndType[1].Trim() == "IC") IC.IsChecked = true;
                    if (designatorAndType[1].Trim() == "Resistor") Resistor.IsChecked = true;
                    if (designatorAndType[1].Trim() == "Capacitor") Capacitor.IsChecked = true;
                    if (designatorAndType[1].Trim() == "Inductor") Inductor.IsChecked = true;
                    if (designatorAndType[1].Trim() == "Bead") FerriteBead.IsChecked = true;
                    if (designatorAndType[1].Trim() == "Connector") Connector.IsChecked = true;
                    if (designatorAndType[1].Trim() == "Test Point") TestPoint.IsChecked = true;
                }
            }
        }
        /// <summary>
        /// Saves in two steps and then closes. It first writes a small settings file with the
        /// export folder, the install folder and the series flag, then writes bsw.ini. The install
        /// folder is the executable's directory, or a fixed default when the executable is absent.
        /// A failure writing the settings file is reported but does not stop the bsw.ini save.
        /// </summary>
        public void OkClick(object sender, RoutedEventArgs e)
        {            
            if (File.Exists(viewModel.bswexe))
                viewModel.hyperlynx_folder = Path.GetDirectoryName(viewModel.bswexe);
            else
                viewModel.hyperlynx_folder = @"C:\MentorGraphics";

            var settingsStr = 
                "[SETTINGS]\n"+
                "export_folder=" + viewModel.export_folder + "\n"+ 
                "default_mentor_folder=" +  viewModel.hyperlynx_folder + "\n" + 
                "enablesSeries=" + viewModel.enablesSeries + "\n";

            string ss = Path.GetDirectoryName(viewModel.default_settingsini);
            try
            {
                if (!Directory.Exists(ss))
                    Directory.CreateDirectory(ss);
                File.WriteAllText(viewModel.default_settingsini, settingsStr);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Don't access to write file:\n" + viewModel.default_settingsini + "\n\nERROR: " + ex.Message + "\n\nSettings were not saved", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            Save_BSWINI();
            Close();
        }
        /// <summary>
        /// Sets DialogResult to false before closing; OkClick closes without setting it.
        /// </summary>
        private void CancelClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        /// <summary>
        /// Stores a pair as "pos &lt;-&gt; neg", so "D+" and "D-" give "D+ &lt;-&gt; D-", which is
        /// later saved as a PairN line. Both boxes must be non-empty, and an identical string is
        /// not added twice, though the same nets in reverse order form a different string.
        /// </summary>
        private void add_pair_Click(object sender, RoutedEventArgs e)
        {
            if (neg_net.Text == "" || pos_net.Text == "") return;
            string p = pos_net.Text + " <-> " + neg_net.Text;

            if (!viewModel.DefaultsDifferentialPairs.Contains(p))
                viewModel.DefaultsDifferentialPairs.Add(pos_net.Text + " <-> " + neg_net.Text);
        }
        /// <summary>
        /// The selection is copied first because removing items from the bound collection changes
        /// the selection being enumerated.
        /// </summary>
        private void del_pair_Click(object sender, RoutedEventArgs e)
        {
            List<string> del_items = new List<string>();
            foreach (string item in DefaultDifferentialPairsList.SelectedItems)
                del_items.Add(item);
            foreach (string item in del_items)
                viewModel.DefaultsDifferentialPairs.Remove(item);
            del_items.Clear();
        }
        /// <summary>
        /// Replaces the collection with a new empty one rather than clearing it.
        /// </summary>
        private void del_all_pair_Click(object sender, RoutedEventArgs e)
        {
            viewModel.DefaultsDifferentialPairs = new ObservableCollection<string>();
        }
        #region Avoid "checked unchecked"-Loop
        /// <summary>
        /// Does its work later on the dispatcher, after the tree list has finished its own check
        /// change. An indeterminate node with children checks all its children, an indeterminate
        /// leaf is set to unchecked, and a checked or unchecked node passes its state on to its
        /// children.
        /// </summary>
        private void treeListView_NodeCheckStateChanged(object sender, DevExpress.Xpf.Grid.TreeList.TreeListNodeEventArgs e)
        {
            Dispatcher.BeginInvoke(() =>
            {
                if (!_isCheckingNodes)
                {
                    _isCheckingNodes = true;
                    if (e.Node.IsChecked == null)
                    {
                        if (e.Node.HasChildren)
                            setCheckedChildNodes(e.Node, true);
                        else
                        {
                            e.Node.IsChecked = false;
                        }
                    }
                    else if (e.Node.IsChecked == false && e.Node.IsChecked != null)
                        setCheckedChildNodes(e.Node, false);
                    else if (e.Node.IsChecked == true && e.Node.IsChecked != null)
                        setCheckedChildNodes(e.Node, true);

                    _isCheckingNodes = false;
                }
            });

        }
        /// <summary>
        /// Sets only the direct children of the node.
        /// </summary>
        private void setCheckedChildNodes(DevExpress.Xpf.Grid.TreeListNode treeListNode, bool? isChecked)
        {
            foreach (var item in treeListNode.Nodes)
            {
                item.IsChecked = isChecked;
            }
        }
        #endregion

        /// <summary>
        /// Opens the link outside the window and marks the event handled.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            OpenLink(e.Uri.AbsoluteUri);
            e.Handled = true;
        }
        /// <summary>
        /// UseShellExecute lets the shell open a URL with its default handler; without it,
        /// Process.Start would try to run the URL as an executable.
        /// </summary>
        private void OpenLink(string path)
        {
            var ps = new ProcessStartInfo(path)
            {
                UseShellExecute = true,
            };
            Process.Start(ps);
        }

        /// <summary>
        /// Holds a folder path normalised to end in exactly one backslash, so "C:\A", "C:\A\" and
        /// "C:\A\\" all become "C:\A\".
        /// </summary>
        public class DirectoryItem
        {
            public DirectoryItem(string name)
            {
                Name = name.TrimEnd('\\') + "\\";
            }
            public string Name { get; set; }
        }
    }
}
