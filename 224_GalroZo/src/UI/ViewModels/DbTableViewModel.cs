/*
 * Represents one table row in the picker. IsChecked is a plain property, and CheckCommand only
 * ever sets the parent's EnableOk to true, never back to false.
 */
using System.Windows;
using System.Windows.Input;
using SelsaRix.UI.WPF;
using SelsaRix.UI.WPF.Commands;

namespace GalroZo.UI.ViewModels
{
    public class DbTableViewModel
    {
        #region Fields

        private readonly DbLibTablesViewModel vm;

        public string DbTableName { get; set; }
        #endregion

        public bool IsChecked { get; set; }
        #region Props

        public ICommand CheckCommand => new Command(
            () => { vm.EnableOk = true; });

        #endregion

        public DbTableViewModel(DbLibTablesViewModel vm)
        {
            this.vm = vm;
        }
    }
}
