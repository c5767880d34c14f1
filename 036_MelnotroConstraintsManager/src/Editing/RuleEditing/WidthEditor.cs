using System;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Commands;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.ObjectModel;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing;

/// <summary>
/// Rule editor for width rules. A change to UseImpedanceProfile or Impedance also rewrites the
/// per-layer widths, inside the same transaction as the property change.
/// </summary>
public class WidthEditor : RuleEditor<WidthData>
{
    public WidthEditor(Abstractions.IEditingService editingService) : base(editingService) { }

    // The UseImpedanceProfilePropertyAccessor property.
    private PropertyAccessor<WidthData, bool> useImpedanceProfilePropertyAccessor;
    /// <summary>
    /// The accessor is resolved on first use and cached. Only its PropertyName is read, to
    /// recognise which property SetProperty changed.
    /// </summary>
    private PropertyAccessor<WidthData, bool> UseImpedanceProfilePropertyAccessor => useImpedanceProfilePropertyAccessor ??
                                                                    (useImpedanceProfilePropertyAccessor = PropertyAccessorProvider.GetAccessor<WidthData, bool>(r => r.UseImpedanceProfile));

    // The ImpedancePropertyAccessor property.
    private PropertyAccessor<WidthData, ImpedanceProfileData> impedancePropertyAccessor;
    private PropertyAccessor<WidthData, ImpedanceProfileData> ImpedancePropertyAccessor => impedancePropertyAccessor ??
                                                                           (impedancePropertyAccessor = PropertyAccessorProvider.GetAccessor<WidthData, ImpedanceProfileData>(r => r.Impedance));

    // The WidthByLayerEditor property.
    private IEditor widthByLayerEditor;
    /// <summary>
    /// Per-layer width changes go through this editor rather than being written directly, so they
    /// are copied on to templated rules.
    /// </summary>
    private IEditor WidthByLayerEditor => widthByLayerEditor ?? (widthByLayerEditor = EditingService.GetEditor<WidthByLayerData>());

    /// <summary>
    /// Copies each enabled, valid transmission line's trace width into Minimum, Preferred and
    /// Maximum of the matching layer. Does nothing when either argument is null.
    /// </summary>
    private void SetImpedanceProfile(WidthData width, ImpedanceProfileData impedanceProfile)
    {
        if (width is null || impedanceProfile is null)
        {
            return;
        }

        foreach (var item in width.LayerStacks)
        {
            // Keeps only the lines whose SubStackId equals this stack's Id. Lines belonging to
            // other stacks never write to this stack's layers.
            var transmissionsFromAnotherStack = impedanceProfile.TransmissionLines
                                                                 .Where(x => x.SubStackId != item.Id).ToHashSet();
            var impedanceProfileTracesMap = impedanceProfile.TransmissionLines.ToList();
            impedanceProfileTracesMap.RemoveAll(x => transmissionsFromAnotherStack.Contains(x));

            foreach (var transmissionLine in impedanceProfileTracesMap)
            {
                if (transmissionLine.IsEnabled && transmissionLine.IsValid)
                {
                    // Throws if the stack is not a key of LayerStackToLayerDataMap. Layers with no
                    // enabled, valid line keep their old widths.
                    foreach (var widthByLayerData in width.LayerStackToLayerDataMap[item].Values.Where(x =>
                                 x.LayerId == transmissionLine.LayerId))
                    {
                        // All three limits get the same width, so the range collapses to a single
                        // value, for example 0.1 → 0.1/0.1/0.1.
                        WidthByLayerEditor.SetProperty(widthByLayerData, transmissionLine.TraceWidth, obj => obj.Minimum);
                        WidthByLayerEditor.SetProperty(widthByLayerData, transmissionLine.TraceWidth, obj => obj.Preferred);
                        WidthByLayerEditor.SetProperty(widthByLayerData, transmissionLine.TraceWidth, obj => obj.Maximum);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turning the profile off, or having no profile set, leaves everything unchanged.
    /// </summary>
    private void SetUseImpedanceProfile(WidthData width, bool use)
    {
        if (!use || width.Impedance is null)
        {
            return;
        }

        // Looks up the profile with the same Id in the Impedances collection. If it is absent, the
        // current reference is kept.
        var impedance = width.Impedances.FirstOrDefault(x => x.Id == width.Impedance.Id);
        if (impedance is null)
        {
            return;
        }

        // Reassigns only when the found entry is a different instance with the same Id. Calling
        // base.SetProperty avoids re-entering this override, so layer widths are filled once,
        // below.
        if (!ReferenceEquals(width.Impedance, impedance))
        {
            base.SetProperty(width, impedance, obj => obj.Impedance);
        }
        SetImpedanceProfile(width, impedance);
    }

    /// <summary>
    /// Updates the impedance profile for the specified width and updates the child objects accordingly
    /// </summary>
    /// <param name="width">The width to be updated</param>
    /// <param name="impedanceProfile">The impedance profile data</param>
    public void SetImpedance(WidthData width, ImpedanceProfileData impedanceProfile)
    {
        // A null profile leaves the per-layer widths as they are, rather than clearing them.
        if (impedanceProfile is null)
        {
            return;
        }
        SetImpedanceProfile(width, impedanceProfile);
    }

    /// <summary>
    /// Sets a property of the specified object to the specified value
    /// </summary>
    /// <typeparam name="TObject">The type of the object</typeparam>
    /// <typeparam name="TProperty">The type of the property</typeparam>
    /// <param name="obj">The object to be updated</param>
    /// <param name="value">The value the property is to be set to</param>
    /// <param name="expression">An expression to select the property</param>
    /// <param name="tag">An optional operation tag</param>
    /// <returns>True if the property was updated</returns>
    public override bool SetProperty<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression, OperationTag tag = null)
    {
        // Runs the property set and the follow-up edits in one transaction, so they commit or roll
        // back together.
        return EditingService.DoInTransaction(() =>
        {
            bool b = base.SetProperty(obj, value, expression, tag);
            // Follow-ups run only when the base set reports a change, so setting an unchanged
            // value does nothing more.
            if (b)
            {
                PropertyAccessor<TObject, TProperty> propAccessor = PropertyAccessorProvider.GetAccessor(expression);
                if (propAccessor.PropertyName == UseImpedanceProfilePropertyAccessor.PropertyName)
                {
                    // The cast assumes TProperty is bool whenever the property name matches
                    // UseImpedanceProfile.
                    SetUseImpedanceProfile(EditingObject(obj), (bool)(object)value);
                }

                if (propAccessor.PropertyName == ImpedancePropertyAccessor.PropertyName)
                {
                    // If the value is not an ImpedanceProfileData, the as-cast yields null and
                    // SetImpedance returns without changes.
                    SetImpedance(EditingObject(obj), value as ImpedanceProfileData);
                }
            }
            return b;
        });
    }
}
