/*
 * A WPF window for editing a list of Parameter rows shown in a grid. Each row has a name taken
 * from Testlist and a free value. LoadForm builds both collections and binds them to the grid. The
 * buttons add, remove and reorder rows in the Parameters collection. SaveSettings writes the whole
 * list as XML to options.xml in the folder of the executing assembly. Handlers that change rows
 * only touch the collection and rely on the binding to refresh the grid.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Resources;
using DXP;
using MelnotroBomSpace;
using static MelnotroBomSpace.MelnotroConstants;
using System.Reflection;
using System.Xml.Serialization;

namespace OptionsWindow
{
    public partial class OptionWindow : Melnotro.Controls.Wpf.Window
    {
        public ObservableCollection<string> Testlist { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<Parameter> Parameters { get; set; } = new ObservableCollection<Parameter>();

        
        public OptionWindow()
        {
            InitializeComponent();
            
        }


        private void AddRow(object sender, RoutedEventArgs e)
        {
            // New rows take the first name in Testlist, so Testlist needs at least one entry or
            // the indexer throws.
            Parameters.Add(new Parameter { Name = Testlist[0], Value = "" });
        }

        private void RemoveRow(object sender, RoutedEventArgs e)
        {
            if (grid.GetSelectedRowHandles().Length == 0) return;
            // Handles are walked from last to first. When they are in ascending order, removing
            // the higher indices first keeps the lower ones still to be removed pointing at the
            // same rows.
            for (Int32 i = grid.GetSelectedRowHandles().Length - 1; i >= 0; i--)
            {
                Parameters.RemoveAt(grid.GetSelectedRowHandles()[i]);
            }
        }

        private void SaveSettings(object sender, RoutedEventArgs e)
        {
            // The rows are written as a plain Parameter array, and FileMode.Create replaces any
            // existing options.xml.
            var serializer = new XmlSerializer(typeof(Parameter[]));

            Parameter[] Test = Parameters.ToArray();

            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            var streamWriter = new FileStream(path + "\\options.xml", FileMode.Create);
            serializer.Serialize(streamWriter, Test);
            streamWriter.Close();
        }
        

        private void LoadForm(object sender, RoutedEventArgs e)
        {
            BomParameters bomParameters = new BomParameters();
            // New collections replace the ones made by the property initializers, so the grid and
            // the Name column are bound only after both are rebuilt.
            Parameters = new ObservableCollection<Parameter>(bom_parameters);
            Testlist = new ObservableCollection<string>(bomParameters.ParameterSet);
            grid.DataContext = Parameters;
            grid.Columns["Name"].DataContext = Testlist;
        }


        private void click_down(object sender, RoutedEventArgs e)
        {
            if (grid.GetSelectedRowHandles().Length == 0) { return; }
            // Only the first selected row moves. For example, row 2 of 5 swaps with row 3, and the
            // bottom row does not move.
            Int32 row_index = grid.GetSelectedRowHandles()[0];
            if (row_index == Parameters.Count - 1) { return; }
            Parameter temp;
            temp = Parameters[row_index];
            Parameters[row_index] = Parameters[row_index + 1];
            Parameters[row_index + 1] = temp;
            // Reselecting the moved item makes the selection follow it to its new position.
            grid.SelectedItem = temp;
        }

        private void click_up(object sender, RoutedEventArgs e)
        {
            if (grid.GetSelectedRowHandles().Length == 0) { return; }
            Int32 row_index = grid.GetSelectedRowHandles()[0];
            // The top row cannot move up; otherwise the row swaps with the one above it and stays
            // selected.
            if (row_index == 0) { return; }
            Parameter temp;
            temp = Parameters[row_index];
            Parameters[row_index] = Parameters[row_index - 1];
            Parameters[row_index - 1] = temp;
            grid.SelectedItem = temp;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter closes the window without calling SaveSettings.
            if (e.Key == Key.Enter)
            {
                this.Close();
            }
        }
    }
}
