/*
 * Holds the shared view model for one library location choice. It builds its item and feature
 * lists lazily, keeps the selected item and the library item type in step, and offers commands to
 * open a help page and to create a library. Subclasses fill the lists by overriding CreateItems
 * and CreateLibraryFeatureList. The first read of Items calls CreateItems and selects the first
 * item. Creating a library sends the selected item's DocumentKind to ModuleCommandSender.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.Controls.Wpf;

using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using Melnotro.WSM.Dialogs.LibraryDialog.Interfaces;
using Melnotro.WSM.Dialogs.LibraryDialog.Services;

using System.Windows.Input;
using Melnotro.WSM.Dialogs.LibraryDialog.Helpers;

namespace Melnotro.WSM.Dialogs.LibraryDialog.ViewModels
{
    public class BaseFileBasedLibraryViewModel: NotifyPropertyChangedBase, IBaseViewModel
    {
        private LibraryItemType libraryItemType;
        private ILibraryItem selectedItem;
        private ICommand learnMoreCommand;
        private ICommand createLibraryCommand;

        public virtual bool IsValid => true;
        
        public virtual string Title {get;}
        public virtual string Name { get;  }
        public virtual string Description { get;  }
        public virtual string ServerDescription { get;  }
        public virtual string LearnMore { get;  }
        public virtual LocationType LocationType { get; }
        public virtual string F1HelpName { get; }
        
        protected List<LibraryFeature> LibraryFeatureList { get; set; }

        public void Refresh()
        {
        }

        public LibraryItemType LibraryItemType 
        { 
            get => libraryItemType; 
            set
            {
                // Changing the type selects the first item whose type matches. Reading Items here
                // may build the list first.
                if (Set(ref libraryItemType, value))
                {
                    SelectedItem = Items.FirstOrDefault(item => item.LibraryItemType == value);
                }
            }    
        }
        
        public ILibraryItem SelectedItem
        {
            get => selectedItem;
            set
            {
                if (Set(ref selectedItem, value))
                {
                    RaisePropertyChanged(nameof(Description));
                    // Writes the field, not the property, so the type follows the selection
                    // without reselecting an item or raising a change for LibraryItemType.
                    libraryItemType = selectedItem.LibraryItemType;
                }
            }
        }

        public ICommand LearnMoreCommand => learnMoreCommand ?? (learnMoreCommand = new SimpleCommand(() =>
        {
            CommonHelper.NavigateUrl(LearnMore);
        }));
        

        /// <summary>
        /// The command is created once, on first read, and cached in the field, so every binding
        /// shares one instance.
        /// </summary>
        public ICommand CreateLibraryCommand => createLibraryCommand ?? (createLibraryCommand = new SimpleCommand( () =>
        {
            ModuleCommandSender.CreateLibrary(SelectedItem.DocumentKind);
        }, () => IsValid));

        protected virtual void CreateLibraryFeatureList()
        {
        }

        public List<LibraryFeature> LibraryFeatureTextList
        {
            get
            {
                // The empty list is assigned before CreateLibraryFeatureList runs, so overrides
                // add to this list rather than create their own.
                if (LibraryFeatureList == null)
                {
                    LibraryFeatureList = new List<LibraryFeature>();
                    CreateLibraryFeatureList();
                }

                return LibraryFeatureList;
            }
        }

        private ObservableCollectionEx<ILibraryItem> items;

        protected ObservableCollectionEx<ILibraryItem> ItemsInternal
        {
            get => items;
            set => items = value;
        }

        public ObservableCollectionEx<ILibraryItem> Items
        {
            get
            {
                // On first read, CreateItems must set ItemsInternal. The first item then becomes
                // the selection, which also sets the item type through SelectedItem.
                if (items == null)
                {
                    CreateItems();

                    SelectedItem = items.FirstOrDefault();
                }

                return items;
            }
        }

        protected virtual void CreateItems()
        {
        }

        public virtual bool Visible { get; set; } = true;
    }
}
