/*
 * Wraps one per-type power-plane connect style data object as a bindable model. Getters read
 * straight from the source, and setters send changes through an editor from the editing service.
 * The setters raise no notifications themselves: change notices arrive only through a document
 * property-change listener registered in the constructor. That listener re-raises each changed
 * property here and forwards related notifications to the parent style. Dispose must be called to
 * remove the listener.
 */
using System;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

public class PowerPlaneConnectPrimitiveStyle : EntityModel, IDisposable
{
    private readonly IEditingService editingService;
    private readonly PowerPlaneConnectStyleByTypeData source;
    private readonly PowerPlaneConnectStyle parent;
    /// <summary>
    /// Null until the first write goes through Editor, which then caches it.
    /// </summary>
    private IEditor editor;

    public PowerPlaneConnectPrimitiveStyle(PowerPlaneConnectStyle parent, PowerPlaneConnectStyleByTypeData source, IEditingService editingService)
    {
        this.editingService = editingService;
        this.source = source;
        this.parent = parent;
        // The listener is keyed on this instance and source, so removal in Dispose must pass the
        // same pair. It stays registered for the object's whole lifetime until then.
        this.SubscribeOnSourceChangeEvents();
    }

    public void Dispose()
    {
        UnsubscribeFromSourceChangeEvents();
    }

    #region Properties
    public string Title => source.Name;

    private void SubscribeOnSourceChangeEvents()
    {
        editingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, source, SourceChangeHandler);
    }

    private void UnsubscribeFromSourceChangeEvents()
    {
        editingService.DocumentContext.RemoveListener<IObjectPropertiesChangeMessage>(this, source, SourceChangeHandler);
    }
 
    /// <summary>
    /// Each property name reported for source is re-raised in turn. Because the wrapper properties
    /// share the source property names, bindings to Expansion, AirGap and the rest refresh from
    /// this one path.
    /// </summary>
    private void SourceChangeHandler(IObjectPropertiesChangeMessage message)
    {
        foreach (var propertyName in message.GetChangedProperties())
        {
            RaisePropertyChanged(propertyName);
        }
    }

    private void RaisePropertyChanged(string propertyName)
    {
        this.OnPropertyChanged(propertyName);
        // After the plain notification, some source properties also refresh dependents. For
        // example, an Expansion change makes the parent re-raise Expansion, ExpansionFrom and
        // ExpansionTo. Names without a case here get only the plain notification.
        switch (propertyName)
        {
            case nameof(PowerPlaneConnectStyleByTypeData.Expansion):
                {
                    parent.RaisePropertyChanged(nameof(parent.Expansion));
                    parent.RaisePropertyChanged(nameof(parent.ExpansionFrom));
                    parent.RaisePropertyChanged(nameof(parent.ExpansionTo));
                    break;
                }
            case nameof(PowerPlaneConnectStyleByTypeData.AirGap):
                {
                    parent.RaisePropertyChanged(nameof(parent.AirGap));
                    parent.RaisePropertyChanged(nameof(parent.AirGapFrom));
                    parent.RaisePropertyChanged(nameof(parent.AirGapTo));
                    break;
                }
            case nameof(PowerPlaneConnectStyleByTypeData.ConductorWidth):
                {
                    parent.RaisePropertyChanged(nameof(parent.ConductorWidth));
                    parent.RaisePropertyChanged(nameof(parent.ConductorWidthFrom));
                    parent.RaisePropertyChanged(nameof(parent.ConductorWidthTo));
                    break;
                }
            case nameof(PowerPlaneConnectStyleByTypeData.ConnectStyle):
                {
                    // IsReliefConnect and IsDirectConnect are computed from ConnectStyle, so they
                    // get no message of their own and must be raised here.
                    this.OnPropertyChanged(nameof(IsReliefConnect));
                    this.OnPropertyChanged(nameof(IsDirectConnect));
                    parent.RaisePropertyChanged(nameof(parent.ConnectStyle));
                    parent.RaisePropertyChanged(nameof(parent.IsConnectStyleRange));
                    // A connect style change also asks the parent to reset its display values for
                    // its children, after the parent's ConnectStyle and IsConnectStyleRange
                    // notifications.
                    parent.ResetDisplayChildValues();
                    break;
                }
            case nameof(PowerPlaneConnectStyleByTypeData.ConductorsCount):
                {
                    // IsFourConductorsCount is derived from ConductorsCount and needs its own
                    // notification from this case.
                    this.OnPropertyChanged(nameof(IsFourConductorsCount));
                    parent.RaisePropertyChanged(nameof(parent.Conductors));
                    parent.RaisePropertyChanged(nameof(parent.IsConductorsRange));
                    break;
                }
        }
    }

    /// <summary>
    /// Fetched once from the editing service on first use and reused for every later write.
    /// </summary>
    private IEditor Editor => editor ??= editingService.GetEditor<PowerPlaneConnectStyleByTypeData>();
    private void SetSourceProperty<TProperty>(TProperty value, Expression<Func<PowerPlaneConnectStyleByTypeData, TProperty>> expression)
    {
        // The write passes a null operation tag and gives the property as an expression, so the
        // editor can identify which source member to change.
        Editor.SetProperty(source, value, expression, (OperationTag)null);
    }

    public LengthValue Expansion
    {
        get => source.Expansion;
        set
        {
            // Equal values are skipped, so an unchanged assignment sends no edit to the editor.
            if (Expansion != value)
            {
                SetSourceProperty(value, obj => obj.Expansion);
            }
        }
    }

    public LengthValue AirGap
    {
        get => source.AirGap;
        set
        {
            if (AirGap != value)
            {
                SetSourceProperty(value, obj => obj.AirGap);
            }
        }
    }

    public LengthValue ConductorWidth
    {
        get => source.ConductorWidth;
        set
        {
            if (ConductorWidth != value)
            {
                SetSourceProperty(value, obj => obj.ConductorWidth);
            }
        }
    }

    public PlaneConnectStyle ConnectStyle
    {
        get => source.ConnectStyle;
        set
        {
            if (ConnectStyle != value)
            {
                SetSourceProperty(value, obj => obj.ConnectStyle);
            }
        }
    }

    public ConductorsCountType ConductorsCount
    {
        get => source.ConductorsCount;
        set
        {
            if (ConductorsCount != value)
            {
                SetSourceProperty(value, obj => obj.ConductorsCount);
            }
        }
    }

    public bool IsReliefConnect => ConnectStyle == PlaneConnectStyle.ReliefConnect;
    public bool IsDirectConnect => ConnectStyle == PlaneConnectStyle.DirectConnect;
    public bool IsFourConductorsCount
    {
        get => ConductorsCount == ConductorsCountType.Four;
        // Assigning false always selects Two. Reading gives true only for Four, so any count other
        // than Four reads as false.
        set => ConductorsCount = value ? ConductorsCountType.Four : ConductorsCountType.Two;
    }
    #endregion Properties
}
