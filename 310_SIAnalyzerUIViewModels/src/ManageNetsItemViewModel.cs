/*
 * Wraps a tree element for the manage-nets list, exposing its name, type and a local copy of its
 * assigned specifications. Selection starts from the element's own flag, and a SelectedChanged
 * event is raised only when the selection actually changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.UI.ViewModels
{
    public class ManageNetsItemViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Copied from the model at construction, so later edits here do not touch the model's own
        /// collection.
        /// </summary>
        private readonly List<ISimSpecificationDataModel> assignedSpecifications;
        private bool isSelected;

        public ITreeElement Model { get; }
        public string Name => this.Model.Name;
        public NetElementType ElementType => this.Model.ElementType;
        public bool HasMembers { get; }
        public IReadOnlyList<ISimSpecificationDataModel> AssignedSpecifications => this.assignedSpecifications;

        public event EventHandler SelectedChanged;
        public bool IsSelected
        {
            get => this.isSelected;
            set
            {
                if (this.Set(ref this.isSelected, value))
                {
                    // Raised only when Set reports a change, so assigning the current value stays
                    // silent.
                    this.SelectedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public ManageNetsItemViewModel(ITreeElement model, bool hasMembers)
        {
            this.Model = model;
            this.HasMembers = hasMembers;
            // Written to the field directly, so construction raises neither PropertyChanged nor
            // SelectedChanged.
            this.isSelected = model.IsSelected;
            this.assignedSpecifications = model.AssignedSpecifications.ToList();
        }

        public void SetAssignedSpecifications(IEnumerable<ISimSpecificationDataModel> specs)
        {
            // Contents are replaced in place, so the list instance exposed through
            // AssignedSpecifications stays the same.
            this.assignedSpecifications.Clear();
            this.assignedSpecifications.AddRange(specs);
            base.OnPropertyChanged(nameof(this.AssignedSpecifications));
        }
    }
}
