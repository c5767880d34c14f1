/*
 * Wraps a net model for display in a selection list: name, poly and plane connection flag and
 * connection count are read straight from the model, while selection, the DC flag and nominal
 * voltage live only here.
 */
using PDNA.DataModel;
using PDNAnalyzer.WPF.ViewModel;
using System;

namespace PDNAnalyzer.WPF.Dialogs
{
    class NetObjectViewModel : ViewModelBase<NetObject>
    {
        private bool isSelected = false;
        private bool isDCNet = false;

        public string Name { get => Model.Name; }
        public bool ConnectToPoly { get => Model.ConnectWithPolyAndPlanes; }
        public int Connections { get => Model.Connections; }

        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }

        public bool IsDCNet
        {
            get => isDCNet;
            set => SetProperty(ref isDCNet, value);
        }

        /// <summary>
        /// Unlike the two flags above, NominalVoltage raises no change notification.
        /// </summary>
        public Double NominalVoltage { get; set; } = 0;
        
    }
}
