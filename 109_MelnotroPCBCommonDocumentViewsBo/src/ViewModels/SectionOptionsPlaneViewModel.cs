/*
 * Binds the options of one section-view plane to the UI. Flip, axis color and name write straight
 * to the options object. An IsEnabled write is broadcast as SectionViewChangedMessage instead of
 * being raised directly; each plane registered on the messenger re-raises IsEnabled and CanDisable
 * when the message arrives. CanDisable counts the enabled planes on the board model so the last
 * enabled plane is not offered for disabling.
 */
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;
using DevExpress.Mvvm;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    /// <summary>
    /// SectionOptionsPlaneViewModel is the viewmodel for the options of a single section view plane.
    /// </summary>
    public class SectionOptionsPlaneViewModel : BindableBase
    {
        private readonly SectionViewPlaneOptionsDataObject model;
        private readonly BoardConfigurationModel boardModel;
        private readonly IMessenger messenger;

        public SectionOptionsPlaneViewModel(SectionViewPlaneOptionsDataObject model, BoardConfigurationModel boardModel, IMessenger messenger)
        {
            // The toggle can run only while the plane is enabled.
            ToggleFlipCommand = new RelayCommand<object>(_ => { IsFlipped = !IsFlipped; }, _ => IsEnabled);

            this.model = model;
            this.boardModel = boardModel;
            this.messenger = messenger;

            messenger.Register<SectionViewChangedMessage>(this, OnSectionViewChanged);
        }

        private void OnSectionViewChanged(SectionViewChangedMessage message)
        {
            // Messages for any other property name are ignored.
            if (message.PropertyName == nameof(IsEnabled))
            {
                RaisePropertyChanged(nameof(IsEnabled));
                RaisePropertyChanged(nameof(CanDisable));
            }
        }

        public ICommand ToggleFlipCommand { get; }

        public bool IsFlipped
        {
            get => model.IsFlipped;
            set
            {
                model.IsFlipped = value;
                RaisePropertyChanged(nameof(IsFlipped));
            }
        }
        
        public uint AxisColor
        {
            get => model.AxisColor;
            set
            {
                model.AxisColor = value;
                RaisePropertyChanged(nameof(AxisColor));
            }
        }

        public bool IsEnabled
        {
            get => model.IsEnabled;
            set
            {
                model.IsEnabled = value;
                // No local raise; IsEnabled and CanDisable are refreshed by the handler above when
                // the message arrives.
                messenger.Send(new SectionViewChangedMessage(nameof(IsEnabled), value));
            }
        }

        public string Name
        {
            get => model.Name;
            set
            {
                model.Name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// For example, with planes A and B both enabled the count is 2, so A can be disabled. If
        /// only A is enabled, the count is 1 and A cannot be disabled. A plane that is already
        /// disabled gives true.
        /// </summary>
        public bool CanDisable => model.CanDisable && (GetActivePlanesCount() > 1 || !IsEnabled);

        private int GetActivePlanesCount()
        {
            // Counts every enabled option on the board, including this plane's.
            return boardModel.AvailableSectionPlaneOptions.Count(x => x.IsEnabled);
        }
    }
}
