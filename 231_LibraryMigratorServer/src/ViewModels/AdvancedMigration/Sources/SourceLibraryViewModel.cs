/*
 * Represents one node of the source tree: the All root, a top-level Original library or a Split
 * child, each wrapping an engine library model. Skip and split state are read from and written to
 * the model's Settings instead of being stored here.
 */
using Melnotro.Controls.Wpf;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Server.ViewModels.Interfaces;
using System.Collections.Generic;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Sources
{
    public class SourceLibraryViewModel : NotifyPropertyChangedBase, ITreeItemViewModel<SourceLibraryViewModel>
    {
        internal ILibrary Model { get; set; }
        public string Title { get; set; }

        public SourceLibraryType Type { get; set; } = SourceLibraryType.Original;

        public IList<SourceLibraryViewModel> Children { get; set; } = new List<SourceLibraryViewModel>();

        public int Count { get; set; }
        public bool IsRoot => Type == SourceLibraryType.All;
        private bool isSelected = false;
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (Set(ref isSelected, value))
                {
                    RaisePropertyChanged(nameof(ShowPreferenceButton));
                }
            }
        }
        /// <summary>
        /// Shown for selected leaves and for the root; a selected split parent with children hides
        /// it.
        /// </summary>
        public bool ShowPreferenceButton => IsSelected && (Children.Count == 0 || IsRoot);

        public bool IsSkipped
        {
            get
            {
                if (Type != SourceLibraryType.Split)
                {
                    return false;
                }

                return Model.Settings.IsSkipped;
            }
            set
            {
                // The comparison goes through the getter, which is always false for non-Split
                // nodes. For those nodes, assigning false does nothing and assigning true writes
                // the model.
                if (IsSkipped != value)
                {
                    Model.Settings.IsSkipped = value;
                    RaisePropertyChanged(nameof(IsSkipped));
                }
            }
        }
        
        /// <summary>
        /// Only top-level nodes report a split, even if a Split child's settings say otherwise.
        /// </summary>
        public bool IsSplitted => Type == SourceLibraryType.Original && Model.Settings.IsSplitted;
        public bool CanSetUpSplitting => Type == SourceLibraryType.Original && Model.Kind == TLibraryKind.eComponent;
        public bool IsModelLibrary => Model.Kind == TLibraryKind.eModel;

        public override bool Equals(object obj)
        {
            // Equality is by Model reference, so rebuilt nodes match the earlier ones. Root nodes
            // have a null Model, so two roots compare equal.
            return obj is SourceLibraryViewModel other && ReferenceEquals(Model, other.Model);
        }

        public override int GetHashCode()
        {
            return Model?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
