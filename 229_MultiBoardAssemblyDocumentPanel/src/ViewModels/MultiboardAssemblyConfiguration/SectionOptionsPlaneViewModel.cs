/*
 * Edits one section view plane held in a repository data object: whether it is flipped and whether
 * it is enabled. Setting IsEnabled runs a callback supplied by the owner. CanDisable asks the
 * owner, through a delegate, how many planes are active, so the last enabled plane cannot be
 * switched off.
 */
using Melnotro.Controls.Wpf;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.Services;
using System;
using System.Windows.Input;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    public class SectionOptionsPlaneViewModel : MultiboardAssemblyRepositoryViewModel<
        SectionViewPlaneOptionsDataObject, IMultiboardAssemblyRepository<SectionViewPlaneOptionsDataObject>>
    {
        public delegate int GetCountDelegate();

        private GetCountDelegate getActivePlanesCount;
        /// <summary>
        /// The constructor replaces this no-op with the owner's callback, which the IsEnabled
        /// setter then invokes after every assignment.
        /// </summary>
        private readonly Action onSwitchEnableAction = () => { };

        public SectionOptionsPlaneViewModel(IMultiboardAssemblyRepository<SectionViewPlaneOptionsDataObject> repository, 
            bool autoCommitToRepository, Action onSwitchEnable, GetCountDelegate getActivePlanesCount) : base(repository, autoCommitToRepository)
        {
            ToggleFlipCommand = new RelayCommand<object>(o =>
            {
                IsFlipped = !IsFlipped;
            },
            o => IsEnabled);
            this.getActivePlanesCount = getActivePlanesCount;
            onSwitchEnableAction = onSwitchEnable;
        }

        public ICommand ToggleFlipCommand { get; }

        public bool IsFlipped
        {
            get => DataObject.IsFlipped;
            set => Set(value);
        }

        public bool IsEnabled
        {
            get => DataObject.IsEnabled;
            set
            {
                Set(value);
                onSwitchEnableAction();
            }
        }

        public string Name => DataObject.Name;

        public bool CanDisable
        {
            get
            {
                // Example: with 2 active planes an enabled plane can be disabled. With 1 active
                // plane this enabled plane cannot be, while a plane that is already disabled still
                // reports true if its data object allows it.
                return DataObject.CanDisable && (getActivePlanesCount() > 1 || !IsEnabled);
            }
        }
    }
}
