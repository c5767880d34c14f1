using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// A bound menu item: caption, icon, check state, the command it runs, and its sub-items.
    /// Sub-items given as a factory are built the first time they are asked for.
    /// </summary>
    public class MenuItemViewModel : MenuItemViewModelBase
    {
        private Func<IEnumerable<MenuItemViewModelBase>> lazySubItems;
        private readonly ObservableCollection<MenuItemViewModelBase> subItems = new ObservableCollection<MenuItemViewModelBase>();
        private string header;
        private object icon;
        private bool isCheckable;
        private bool isChecked;
        private ICommand command;
        private object commandParameter;

        public MenuItemViewModel()
        {
        }

        public MenuItemViewModel(Func<IEnumerable<MenuItemViewModelBase>> lazySubItems)
        {
            this.lazySubItems = lazySubItems;
        }

        public string Header
        {
            get => header;
            set => Set(ref header, value);
        }

        public object Icon
        {
            get => icon;
            set => Set(ref icon, value);
        }

        public bool IsCheckable
        {
            get => isCheckable;
            set => Set(ref isCheckable, value);
        }

        public bool IsChecked
        {
            get => isChecked;
            set => Set(ref isChecked, value);
        }

        public ICommand Command
        {
            get => command;
            set => Set(ref command, value);
        }

        public object CommandParameter
        {
            get => commandParameter;
            set => Set(ref commandParameter, value);
        }

        public ObservableCollection<MenuItemViewModelBase> SubItems
        {
            get
            {
                var factory = lazySubItems;
                if (factory != null)
                {
                    lazySubItems = null;
                    foreach (MenuItemViewModelBase item in factory() ?? new MenuItemViewModelBase[0])
                        subItems.Add(item);
                }
                return subItems;
            }
        }
    }
}
