/*
 * Backs the table picker. Each table name becomes a DbTableViewModel row holding a reference back
 * here, and a row's CheckCommand sets EnableOk, which unlocks OkCommand. On OK the item count of
 * the chosen table is fetched through the supplied callback and compared with ItemsLimit. An
 * oversized table without categories fills the error properties and keeps the window open;
 * otherwise the window closes with DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using SelsaRix.UI.Commands;
using SelsaRix.UI.WPF.Commands;

namespace GalroZo.UI.ViewModels
{
    public class DbLibTablesViewModel : INotifyPropertyChanged
    {
        #region Fields

        private readonly Window window;
        private readonly Func<string, int> resolveTableItemsCount;
        private readonly bool categoriesEnabled;

        #endregion

        public DbLibTablesViewModel(Window window, string dbName, List<string> dbTables, Func<string, int> resolveTableItemsCount, int itemsLimit, bool useCategoriesEnabled)
        {
            this.window = window;
            DatabaseName = dbName;
            DatabaseTables = dbTables.Select(d => new DbTableViewModel(this) { DbTableName = d }).ToList();
            this.resolveTableItemsCount = resolveTableItemsCount;
            ItemsLimit = itemsLimit;
            categoriesEnabled = useCategoriesEnabled;
        }

        #region Props

        public string DatabaseName { get; }       
        public List<DbTableViewModel> DatabaseTables { get; }

        public int DbTablesCount => DatabaseTables.Count;

        /// <summary>
        /// With several rows checked, the first in list order wins.
        /// </summary>
        public string SelectedLibrary =>  DatabaseTables.FirstOrDefault(t => t.IsChecked)?.DbTableName;

        /// <summary>
        /// ShowError, SelectedTable and ItemsInTable raise no change events themselves; OnOkCommand
        /// raises one after setting each.
        /// </summary>
        public bool ShowError { get; set; }

        public string SelectedTable { get; set; }

        public int ItemsLimit { get; set; }

        public int ItemsInTable { get; set; }

        private bool enableOk;

        public bool EnableOk
        {
            get
            {
                return enableOk;
            }
            set
            {
                enableOk = value;
                // Makes WPF re-query CanExecute, so the OK button updates without a property
                // change event.
                CommandManager.InvalidateRequerySuggested();
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// A new command is built on every read; its CanExecute reads EnableOk.
        /// </summary>
        public ICommand OkCommand => new CustomCommand(OnOkCommand, () => EnableOk);

        public ICommand CloseCommand => new CustomCommand(() => { window.DialogResult = false; window.Close(); });

        #endregion

        #region Methods

        private void OnOkCommand()
        {
            var totalItems = resolveTableItemsCount(SelectedLibrary);

            // Example: with ItemsLimit 500, a table of 750 items shows the error with ItemsInTable
            // 750. A table of exactly 500 passes, because the test is strictly greater. With
            // categories enabled the count never blocks closing.
            if (!categoriesEnabled && totalItems > ItemsLimit)
            {
                ShowError = true;
                OnPropertyChanged(nameof(ShowError));
                SelectedTable = SelectedLibrary;
                OnPropertyChanged(nameof(SelectedTable));
                ItemsInTable = totalItems;
                OnPropertyChanged(nameof(ItemsInTable));

                return;
            }

            window.DialogResult = true;
            window.Close();
        }

        #endregion

        #region PropertyChanged 

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
