/*
 * Edits a catalog of name and value device entries that DeviceCatalog loads and SaveDictionary
 * writes back as XML. On load, the entries with non-empty names are copied into an observable
 * collection bound to the grid, and adding or removing rows changes only that collection. On save,
 * CheckCollection merges the grid rows into the loaded list and normalises names to Latin letters,
 * dropping empties and duplicates; the list is then written to the catalog file and everything is
 * reloaded from the catalog.
 */
using Melnotro.SDK.Interfaces;
using ConstantSpace;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace DesignatorDeviceWindow
{
    /// <summary>
    /// Interaction logic for DesignatorDevice.xaml
    /// </summary>
    public partial class DesignatorWindow
    {
        /// <summary>
        /// Replaced on each reload; its FilePath is where SaveDictionary writes.
        /// </summary>
        DeviceCatalog deviceCatalog;
        /// <summary>
        /// The list as last loaded, which CheckCollection turns into the list that is saved.
        /// </summary>
        List<DesignatorDevice> firstDevicesState;
        /// <summary>
        /// Grid source; starts with the entries of firstDevicesState, and row edits change only
        /// this collection until save.
        /// </summary>
        ObservableCollection<DesignatorDevice> currentDevices;

        public DesignatorWindow()
        {
            InitializeComponent();
        }

        private void AddRow(object sender, System.Windows.RoutedEventArgs e)
        {
            // Inserts a blank entry above the first selected row, or at the top if none is
            // selected; the grid row handle is used directly as the collection index.
            currentDevices.Insert(grid.GetSelectedRowHandles().Length == 0 ? 0 : grid.GetSelectedRowHandles()[0], new DesignatorDevice("", ""));
        }

        private void RemoveRow(object sender, System.Windows.RoutedEventArgs e)
        {
            if (grid.GetSelectedRowHandles().Length == 0)
            {
                return;
            }

            // Rows are removed from the highest row position to the lowest, so removing one does not
            // move the row positions still to be removed.
            int[] selectedHandles = grid.GetSelectedRowHandles().OrderBy(h => h).ToArray();
            for (int i = selectedHandles.Length - 1; i >= 0; i--)
            {
                currentDevices.RemoveAt(selectedHandles[i]);
            }
        }

        private void SaveDictionary(object sender, System.Windows.RoutedEventArgs e)
        {
            firstDevicesState.ForEach(x => x.Name = x.Name.ToUpper());
            CheckCollection();

            try
            {
                // Writes a root Device element with one child per entry, named by the entry name
                // and holding its value; letters-only names are valid element names, e.g. a name
                // "r1" is upper-cased to "R1", stripped to "R" and written as element R.
                XElement xmlDevices = new XElement("Device",
                    from x in firstDevicesState
                    select new XElement(x.Name, x.Value)
                );

                xmlDevices.Save(deviceCatalog.FilePath);
            }
            catch (Exception ex)
            {
                Melnotro.Controls.Wpf.MessageBox.Show(ex.Message, "Ошибка перезаписи файла справочника", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }

            // Runs whether or not the save succeeded, so the grid is rebuilt from what the catalog
            // now reads and unsaved edits are dropped after a failure.
            ReloadCollection();
        }

        private void CheckCollection()
        {
            // Grid rows not equal to a loaded entry are added, after any loaded entries with the
            // same name are removed.
            foreach (var oneDevice in currentDevices.Except(firstDevicesState).ToList())
            {
                if (firstDevicesState.Exists(x => x.Name.Equals(oneDevice.Name)))
                    firstDevicesState.RemoveAll(x => x.Name.Equals(oneDevice.Name));

                firstDevicesState.Add(oneDevice);
            }

            firstDevicesState.RemoveAll(x => !currentDevices.ToList().Exists(y => y.Equals(x))); // Удаление отсутствующих записей;
            // Anything but Latin letters is stripped from the name before the empty and duplicates
            // passes, so names that become empty or equal here are removed below.
            Regex rgx = new Regex("[^a-zA-Z]");
            firstDevicesState.ForEach(x => x.Name = rgx.Replace(x.Name, string.Empty));

            firstDevicesState.RemoveAll(x => string.IsNullOrEmpty(x.Name)); // Удаление пустых записей;
            firstDevicesState = firstDevicesState.Distinct(new DesignatorDeviceEqualityComparer()).ToList(); //Удаление дублирующихся записей;
        }

        private void ReloadCollection()
        {
            deviceCatalog = new();
            firstDevicesState = deviceCatalog.Devices;
            // Entries with empty names never reach the grid.
            firstDevicesState.RemoveAll(x => string.IsNullOrEmpty(x.Name));
            currentDevices = new(firstDevicesState);
            grid.ItemsSource = currentDevices;
        }

        private void LoadForm(object sender, System.Windows.RoutedEventArgs e)
        {
            ReloadCollection();
        }

        private void WindowKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter closes the window without saving; only SaveDictionary writes the catalog.
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                Close();
            }
        }
    }
}
