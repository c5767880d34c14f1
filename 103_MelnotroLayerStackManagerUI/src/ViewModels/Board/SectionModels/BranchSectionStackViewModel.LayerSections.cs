/*
 * Defines a header model for info columns and a per-layer view model for rows of a branch section
 * stack. LayerSectionViewModel wraps one ILayer from its owning BranchSectionStackViewModel. A
 * null layer stands for an air gap, so every layer-kind flag then reads false. When the base class
 * refreshes from the source, the layer number, type name and thickness are copied into bindable
 * strings, but only while the layer still exists in the document's stackup. Validation for the row
 * draws on the document's annotations for the source layer.
 */
using System;
using System.ComponentModel;
using System.Windows;

using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.UI.ViewModels.Abstracts;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.LayerStackManager.UI.Properties;

namespace Melnotro.LayerStackManager.UI.ViewModels.Board.SectionModels
{
    public class InfoColumnViewModel : ObservableObject
    {
        public InfoColumnViewModel(string text)
        {
            Header = text;
        }

        public string Header { get; }

        public HorizontalAlignment Alignment { get; set; }

        public Point Offset { get; set; } = new Point(0,0);
    }

    // ReSharper disable once InconsistentNaming
    public class LayerSectionViewModel : DocumentViewChildViewModelBase
    {
        /// <summary>
        /// This constructor leaves SourceLayer and the stack view model null. The instance
        /// therefore acts as an air gap with no stack, no intrusion flags and no external
        /// validation target.
        /// </summary>
        public LayerSectionViewModel(DocumentViewChildViewModelBase documentViewModel) : base(documentViewModel)
        {
            
        }

        public LayerSectionViewModel(BranchSectionStackViewModel documentViewModel, ILayer layer) : base(documentViewModel)
        {
            this.SourceLayer = layer;
            this.sourceStackVm = documentViewModel;

            // Pointing the validation manager at the layer makes ExternalValidateCore return that
            // layer's annotations for this row.
            this.ValidationManager.ExternalValidationTarget = this.SourceLayer;
        }

        public ILayer SourceLayer { get; }

        public IBranchSectionStackData SourceStack => this.sourceStackVm;

        public Guid? SourceSectionId => this.sourceStackVm?.ParentSection?.Id;

        public LayerId? LayerId => this.SourceLayer?.LayerId;

        public Guid? StackSectionId => this.SourceStack?.Id;

        public string LayerDisplayName => this.SourceLayer?.DisplayName;

        public string ShortDisplayName => this.SourceLayer?.ShortDisplayName;

        public bool IsEnabled => this.SourceLayer?.IsEnabled ?? false;

        private BranchSectionStackViewModel sourceStackVm;

        private string layerName;
        public string LayerName
        {
            get => this.layerName;
            set => this.SetAndNotify(ref this.layerName, value);
        }

        private string layerType;
        public string LayerType
        {
            get => this.layerType;
            set => this.SetAndNotify(ref this.layerType, value);
        }

        private string thickness;
        public string Thickness
        {
            get => this.thickness;
            set => this.SetAndNotify(ref this.thickness, value);
        }

        /// <summary>
        /// Defaults to 1. The parent BranchSectionViewModel adds it into LayerRowsCount and gives
        /// the layer that many consecutive row indexes, so a value of 2 makes the layer span two
        /// rows.
        /// </summary>
        private int sizeRation = 1;
        public int SizeRation
        {
            get => this.sizeRation;
            set => this.SetAndNotify(ref this.sizeRation, value);
        }

        /// <summary>
        /// Both intrusion flags are false for air gaps and when there is no stack. Otherwise a
        /// positive top or bottom intrusion on that side sets the flag: for example,
        /// IntrusionLeftTop 0 and IntrusionLeftBottom 5 gives true.
        /// </summary>
        public bool HasLeftIntrusion => !this.IsAirGap && this.SourceStack != null && (this.SourceStack.IntrusionLeftBottom.Value > 0 || this.SourceStack.IntrusionLeftTop.Value > 0);
        public bool HasRightIntrusion => !this.IsAirGap && this.SourceStack != null && (this.SourceStack.IntrusionRightBottom.Value > 0 || this.SourceStack.IntrusionRightTop.Value > 0);

        /// <inheritdoc />
        public bool IsShared => this.SourceLayer?.IsShared ?? false;

        public bool IsAirGap => this.SourceLayer == null;

        public bool IsOverlay => this.SourceLayer?.IsOverlay() ?? false;

        public bool IsSolderMask => this.SourceLayer?.IsSolderMask() ?? false;

        public bool IsSurfaceFinish => this.SourceLayer?.IsSurfaceFinish() ?? false;

        public bool IsElectric => this.SourceLayer?.IsElectric() ?? false;

        public bool IsIsolationCore => this.SourceLayer?.IsIsolationCore() ?? false;

        public bool IsIsolationPrepreg => this.SourceLayer?.IsIsolationPrepreg() ?? false;

        public bool IsIsolation => this.SourceLayer?.IsIsolation() ?? false;

        public bool IsAdhesive => this.SourceLayer?.IsAdhesive() ?? false;

        public bool IsPlating => this.SourceLayer?.IsPlating() ?? false;

        public bool IsStiffener => this.SourceLayer?.IsStiffener() ?? false;

        public bool IsMisc => this.SourceLayer?.IsMisc() ?? false;

        public bool IsMarking => this.SourceLayer?.IsMarking() ?? false;

        public bool IsOverlapped { get; set; } = false;

        public bool IsMaterialsMismatched { get; set; } = false;
        public bool IsNotCriticalMaterialsMismatch { get; set; } = false;

        public bool IsOuterLayer { get; set; } = false;

        public string MaterialMismatchReason { get; set; }

        /// <inheritdoc />
        protected override void UpdateFromSourceCore(bool initializing)
        {
            base.UpdateFromSourceCore(initializing);

            // An air gap has no layer to read, so its bindable strings keep their current values.
            if (this.SourceLayer == null)
                return;

            // copy all the values
            UpdateLayerPropertiesFromSource();
        }

        private void UpdateLayerPropertiesFromSource()
        {
            if (!IsValidSourceObject())
                return;

            // A layer with LayerNumber 3 gets the name "L3". An unnumbered layer gets an empty
            // name.
            var layerNumber = SourceLayer.LayerNumber != null ? $"L{SourceLayer.LayerNumber.Value}" : string.Empty;
            var type = SourceLayer.Type?.DisplayName;

            using (NewUpdateFromSourceScope())
            {
                this.LayerName = layerNumber;
                this.LayerType = (string)type;
                // Thickness is shown only when its value is positive. A zero or negative thickness
                // leaves the column blank.
                this.Thickness = SourceLayer.Thickness.Value > 0 ? SourceLayer.Thickness.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Verifies the underlying model instance is still valid and up-to-date
        /// </summary>
        private bool IsValidSourceObject()
        {
            // A row without a layer id has nothing to look up, so it passes the check. Air gaps
            // take this path.
            if (!this.LayerId.HasValue)
                return true;

            var idx = this.LayerId.Value;
            // If the stack or the layer has been removed from the stackup, the refresh skips
            // copying, so the removed layer's properties are not read.
            if (!this.Document.Stackup.Stacks.ContainsKey(idx.StackId))
                return false;

            var stack = this.Document.Stackup.Stacks.GetByKey(idx.StackId);
            return stack.Layers.ContainsKey(idx.Id);
        }

        protected override IValidationResult ExternalValidateCore()
        {
            // The result reuses the document's validation context but keeps only the annotations
            // that target SourceLayer.
            return new ValidationResult(Document.ValidationResult.ValidationContext, 
                                        Document.ValidationResult.GetAnnotationsForTarget(SourceLayer));
        }
    }
}
