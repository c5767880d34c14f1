/*
 * Keeps differential-pair routing rules in step with their impedance profile. The SetProperty
 * override runs the normal change, including RuleEditor's templated-rule propagation, inside one
 * transaction and then reacts to two properties. Turning UseImpedanceProfile on re-links Impedance
 * to the matching entry of Impedances and copies that profile's widths and gaps into the per-layer
 * entries. Changing Impedance while the flag is on copies the new profile. Per-layer writes go
 * through the editor EditingService returns for DiffPairsRoutingByLayerData, while the outer
 * transaction is still open.
 */
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing
{
    public class DiffPairsRoutingEditor : RuleEditor<DiffPairsRoutingData>
    {
        /// <summary>
        /// Each of these is created on first use by the matching property below; SetProperty
        /// compares the two accessors' PropertyName values.
        /// </summary>
        private PropertyAccessor<DiffPairsRoutingData, bool>? useImpedanceProfilePropertyAccessor;
        private PropertyAccessor<DiffPairsRoutingData, ImpedanceProfileData>? impedancePropertyAccessor;
        private IEditor? diffPairsRoutingByLayerEditor;
        public DiffPairsRoutingEditor(IEditingService editingService)
            : base(editingService) { }

        private PropertyAccessor<DiffPairsRoutingData, bool> UseImpedanceProfilePropertyAccessor
        {
            get
            {
                useImpedanceProfilePropertyAccessor ??= PropertyAccessorProvider.GetAccessor<DiffPairsRoutingData, bool>(r => r.UseImpedanceProfile);
                return useImpedanceProfilePropertyAccessor;
            }
        }

        private PropertyAccessor<DiffPairsRoutingData, ImpedanceProfileData> ImpedancePropertyAccessor
        {
            get
            {
                impedancePropertyAccessor ??= PropertyAccessorProvider.GetAccessor<DiffPairsRoutingData, ImpedanceProfileData>(r => r.Impedance);
                return impedancePropertyAccessor;
            }
        }

        private IEditor DiffPairsRoutingByLayerEditor
        {
            get
            {
                diffPairsRoutingByLayerEditor ??= EditingService.GetEditor<DiffPairsRoutingByLayerData>();
                return diffPairsRoutingByLayerEditor;
            }
        }
        
        /// <summary>
        /// Copies trace width and gap from each enabled, valid transmission line into every
        /// per-layer entry of the same layer stack and layer; a null argument makes it a no-op.
        /// </summary>
        private void SetImpedanceProfile(DiffPairsRoutingData diffPairsRouting, ImpedanceProfileData impedanceProfile)
        {
            if (diffPairsRouting is null || impedanceProfile is null)
                return;
            foreach (var item in diffPairsRouting.LayerStacks)
            {
                var layerStack = item;
                // A fresh copy per stack, so removing other stacks' lines leaves the profile and
                // the next iteration untouched. Example: lines with SubStackId A, A, B for stack A
                // leave the two A lines.
                var impedanceList = impedanceProfile.TransmissionLines.ToList();
                var transmissionsFromAnotherStack = new HashSet<TraceImpedanceData>(impedanceList.Where(x => x.SubStackId != layerStack.Id));
                impedanceList.RemoveAll(x => transmissionsFromAnotherStack.Contains(x));
                foreach (var transmissionLine in impedanceList)
                {
                    if (!transmissionLine.IsEnabled || !transmissionLine.IsValid) continue;
                    // Several entries on the same layer all receive the same values.
                    var diffPairsRoutingByLayer = diffPairsRouting.LayerStackToLayerDataMap[layerStack].Values.Where(x => x.LayerId == transmissionLine.LayerId);
                    foreach (var dpByLayer in diffPairsRoutingByLayer)
                    {
                        // Minimum, preferred and maximum all take the one profile width, and the
                        // gap is set the same way, pinning each range to a single value.
                        DiffPairsRoutingByLayerEditor.SetProperty(dpByLayer, transmissionLine.TraceWidth, obj => obj.MinimumWidth);
                        DiffPairsRoutingByLayerEditor.SetProperty(dpByLayer, transmissionLine.TraceWidth, obj => obj.PreferredWidth);
                        DiffPairsRoutingByLayerEditor.SetProperty(dpByLayer, transmissionLine.TraceWidth, obj => obj.MaximumWidth);
                        DiffPairsRoutingByLayerEditor.SetProperty(dpByLayer, transmissionLine.TraceGap, obj => obj.MinimumGap);
                        DiffPairsRoutingByLayerEditor.SetProperty(dpByLayer, transmissionLine.TraceGap, obj => obj.PreferredGap);
                        DiffPairsRoutingByLayerEditor.SetProperty(dpByLayer, transmissionLine.TraceGap, obj => obj.MaximumGap);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the flag is turned on and Impedance is set; Impedance is replaced by the
        /// entry in Impedances with the same Id, and if no entry has that Id nothing changes.
        /// </summary>
        private void SetUseImpedanceProfile(DiffPairsRoutingData diffPairsRouting, bool use)
        {
            if (!use || diffPairsRouting.Impedance is null)
                return;
            var impedanceProfile = diffPairsRouting.Impedances.FirstOrDefault(x => x.Id == diffPairsRouting.Impedance.Id);
            if (impedanceProfile is null)
                return;

            if (!ReferenceEquals(diffPairsRouting.Impedance, impedanceProfile))
                base.SetProperty(diffPairsRouting, impedanceProfile, obj => obj.Impedance);

            SetImpedanceProfile(diffPairsRouting, impedanceProfile);
        }

        /// <summary>
        /// Ignores a null profile but does not check UseImpedanceProfile itself.
        /// </summary>
        public void SetImpedance(DiffPairsRoutingData diffPairsRouting, ImpedanceProfileData impedanceProfile)
        {
            if (impedanceProfile is null)
                return;
            SetImpedanceProfile(diffPairsRouting, impedanceProfile);
        }

        /// <summary>
        /// Follow-ups run only when the base change returns true, and are chosen by the property
        /// name taken from the expression.
        /// </summary>
        public override bool SetProperty<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression, OperationTag? tag = null)
        {
            return EditingService.DoInTransaction(() =>
            {
                var result = base.SetProperty(obj, value, expression, tag);
                if (result)
                {
                    var accessor = PropertyAccessorProvider.GetAccessor(expression);
                    if (accessor.PropertyName == UseImpedanceProfilePropertyAccessor.PropertyName)
                    {
                        SetUseImpedanceProfile(EditingObject(obj), (bool)(object)value!);
                    }
                    // The Impedance branch needs the flag already true; an as-cast turns a
                    // non-profile value into null, which SetImpedance ignores.
                    if (accessor.PropertyName == ImpedancePropertyAccessor.PropertyName && EditingObject(obj)?.UseImpedanceProfile == true)
                    {
                        SetImpedance(EditingObject(obj), value as ImpedanceProfileData);
                    }
                }
                return result;
            });
        }
    }
}
