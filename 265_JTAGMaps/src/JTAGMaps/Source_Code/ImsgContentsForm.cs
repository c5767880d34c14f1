using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CSharpPlugin;
using DXP;

namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// The JTAG Maps panel: it loads a boundary-scan project through the boundary-scan library, lists
    /// the project's results with a check box each, colours the nets of the focused project's
    /// schematic sheets from the checked ones and clears those colours, showing its progress sheet by
    /// sheet.
    /// </summary>
    public class ImsgContentsForm : ServerPanelForm
    {
        private readonly JTAGMapsServerModule module;
        private readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Top, Step = 1 };
        private readonly Label status = new Label { Dock = DockStyle.Top };
        private readonly ListView results = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true };

        public ImsgContentsForm(JTAGMapsServerModule module)
        {
            this.module = module;
            Text = "JTAG Maps";
            results.Columns.Add("Result", 250);
            results.Columns.Add("Description", 250);
            var load = new Button { Text = "Load project...", Dock = DockStyle.Top };
            load.Click += (sender, e) =>
            {
                using (var dialog = new OpenFileDialog { Title = "Open boundary-scan project" })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        LoadProject(dialog.FileName);
                }
            };
            var color = new Button { Text = "Color nets", Dock = DockStyle.Top };
            color.Click += (sender, e) => ColorNets();
            var clear = new Button { Text = "Clear colors", Dock = DockStyle.Top };
            clear.Click += (sender, e) => module.ClearUnderlineColorSchNets(progress, status);
            Controls.Add(results);
            Controls.Add(status);
            Controls.Add(progress);
            Controls.Add(clear);
            Controls.Add(color);
            Controls.Add(load);
        }

        /// <summary>
        /// Loads the project with the boundary-scan library and lists its results; the library's
        /// libraries of BSDL files and models are looked for in the extension's folder (BST64). Without
        /// the library the panel says so and lists nothing.
        /// </summary>
        public void LoadProject(string fileName)
        {
            results.Items.Clear();
            string libraryPath = DirectoryHelper.GetJTAGMapsExtensionDirectory();
            IntPtr strProjectFileName = Marshal.StringToHGlobalAnsi(fileName), strLibraryPath = Marshal.StringToHGlobalAnsi(libraryPath);
            try
            {
                IntPtr handle = NativeMethods.QSCreateHandle();
                IntPtr recordList = IntPtr.Zero, chainList = IntPtr.Zero;
                NativeMethods.QSLoadProject(handle, strProjectFileName, strLibraryPath, strLibraryPath);
                NativeMethods.QSCreateImsgRecordList(handle, ref recordList, ref chainList);
                ListRecords(recordList);
                NativeMethods.QSDestroyRecordList(handle, ref recordList);
                NativeMethods.QSDestroyChainList(handle, ref chainList);
                NativeMethods.QSFreeProject(handle);
                NativeMethods.QSDeleteHandle(handle);
                status.Text = string.Format("{0}: {1} results", Path.GetFileName(fileName), results.Items.Count);
            }
            catch (DllNotFoundException ex)
            {
                status.Text = string.Format("The boundary-scan library cannot be loaded: {0}", ex.Message);
            }
            finally
            {
                Marshal.FreeHGlobal(strProjectFileName);
                Marshal.FreeHGlobal(strLibraryPath);
            }
        }

        /// <summary>
        /// Lists the records of the library's record list, each under its key "<object> <id> [<type>]"
        /// (a net's: "NET <name> [...") with its colour index.
        /// </summary>
        public void ListRecords(IntPtr recordList)
        {
            for (IntPtr next = recordList; next != IntPtr.Zero;)
            {
                JTQuickScanRecord record = Marshal.PtrToStructure<JTQuickScanRecord>(next);
                string key = string.Format("{0} {1} [{2}]", Marshal.PtrToStringAnsi(record.m_strObj),
                    Marshal.PtrToStringAnsi(record.m_strId), Marshal.PtrToStringAnsi(record.m_strType));
                results.Items.Add(new ListViewItem(new[] { key, Marshal.PtrToStringAnsi(record.m_strDescr) }) { Tag = record.m_iColor });
                next = record.m_pNext;
            }
        }

        /// <summary>Colours the nets of the checked results with the colours of the options.</summary>
        public void ColorNets()
        {
            var imsgDict = new Dictionary<string, ImsgItem>();
            foreach (ListViewItem item in results.Items)
            {
                imsgDict[item.Text] = new ImsgItem((int)item.Tag, item.Checked);
            }
            var imsgColors = new ImsgColors();
            imsgColors.LoadImsgColors();
            module.SetUnderlineColorNets(imsgDict, imsgColors, progress, status);
        }
    }
}
