/*
 * Wraps one target component in the reuse dialog and links it to its dialog, its block group and
 * its candidate replacement models. Assigning a new Model performs a swap: the target block is
 * told to switch components, and any other target row that already held the new model is given the
 * old one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.Models;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels
{
    public class PcbComponentTargetViewModel : PcbComponentViewModel
    {
        public PcbComponentTargetViewModel(ReuseTopologyDialogViewModel dialogViewModel, 
            PcbComponentModel model, bool isRoutingDetected,
            PcbComponentTargetGroupViewModel blockGroup, IEnumerable<PcbComponentModel> replaceableModels)
            : base(model)
        {
            DialogViewModel = dialogViewModel;
            IsRoutingDetected = isRoutingDetected;
            BlockGroup = blockGroup;
            Candidants = replaceableModels;
            // Candidants is enumerated once here. Any candidate marks the row as replaceable and
            // flags its group, so the group can show its replaceable icon.
            var count = Candidants.Count();
            IsReplaceable = count > 0;
            if (IsReplaceable)
            {
                BlockGroup.HasReplaceableComponent = true;
            }
        }

        public ReuseTopologyDialogViewModel DialogViewModel { get; }

        public override PcbComponentModel Model
        {
            get => base.Model;
            set
            {
                if (value == null) return;
                var oldModel = base.Model;
                // Only a real change on a row that already has a model goes through; a null value
                // or the same model leaves everything untouched.
                if (oldModel != null && value != null && oldModel != value)
                {
                    BlockGroup.TargetBlock.SwitchComponent(oldModel, value);
                    base.Model = value;
                    // base.Model is updated before this search. When the other row is given
                    // oldModel, its own search finds no row still holding oldModel, so the swap
                    // stops after one step.
                    var viewModelAlreadyHaveModel = DialogViewModel.PcbComponentTargetViewModels
                        .FirstOrDefault(x => x != this && x.Model == value);
                    if (viewModelAlreadyHaveModel != null)
                    {
                        viewModelAlreadyHaveModel.Model = oldModel;
                    }
                }
            }
        }

        public bool IsRoutingDetected { get; }

        public PcbComponentTargetGroupViewModel BlockGroup { get; }

        public IEnumerable<PcbComponentModel> Candidants { get; }

        public bool IsReplaceable { get; }
    }
}
