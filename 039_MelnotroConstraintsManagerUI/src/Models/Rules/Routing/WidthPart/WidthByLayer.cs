/*
 * Holds one layer's width limits in one layer stack for display and editing. Reads come straight
 * from the WidthByLayerData source. Writes first raise a PropertyChangingEvent that handlers can
 * cancel. Then, inside an editing-service transaction, they run the actions the handlers attached
 * and set the property through an editor. Change messages for the source are forwarded as
 * property-change notices. The listener is added in the constructor, and Dispose removes it.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.Routing.WidthPart;

public class WidthByLayer : EntityModel
{
    private readonly WidthByLayerData source;
    private readonly string stackName;
    private readonly string stackId;
    private readonly IEditingService editingService;
    private IEditor editor;
    public WidthByLayer(WidthByLayerData source, string stackId, string stackName, IEditingService editingService)
    {
        this.source = source;
        this.stackId = stackId;
        this.stackName = stackName;
        this.editingService = editingService;
        SubscribeOnSourceChangeEvents();
    }

    /// <summary>
    /// Handlers get a PropertyChangingEventArgsEx. They can set Cancel to block the write, or add
    /// Actions that run in the same transaction just before it.
    /// </summary>
    public event EventHandler<PropertyChangingEventArgsEx> PropertyChangingEvent;
    
    public void Dispose()
    {
        UnsubscribeFromSourceChangeEvents();
    }

    private void SubscribeOnSourceChangeEvents()
    {
        editingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, source, SourceChangeHandler);
    }
    private void UnsubscribeFromSourceChangeEvents()
    {
        editingService.DocumentContext.RemoveListener<IObjectPropertiesChangeMessage>(this, source, SourceChangeHandler);
    }
    /// <summary>
    /// The source's property names are raised on this object unchanged. Because these pass-through
    /// members share the source's names, bindings to Minimum, Order and so on refresh when the data
    /// changes elsewhere.
    /// </summary>
    private void SourceChangeHandler(IObjectPropertiesChangeMessage message)
    {
        foreach (var propertyName in ObjectPropertiesChangeMessageHelper.GetChangedProperties(message))
        {
            RaisePropertyChanged(propertyName);
        }
    }

    /// <summary>
    /// The editor is fetched from the editing service on first use and kept.
    /// </summary>
    private IEditor Editor => editor ??= editingService.GetEditor<WidthByLayerData>();
    public int Order => source.Order;
    public uint LayerId => source.LayerId;
    public string LayerName => source.LayerName;
    public uint LayerColor => source.LayerColor;
    public LayerTypeEnum LayerType => source.LayerType;
    public LengthValueForWidth Minimum
    {
        get
        {
            // Each read returns a new wrapper tied to GetMinimum and SetMinimum. The wrapper holds
            // no value, so it always shows the current source data.
            return new LengthValueForWidth(stackId, stackName, WidthColumnNames.Minimum, source, GetMinimum, SetMinimum);
        }
    }
    public LengthValueForWidth Preferred
    {
        get
        {
            return new LengthValueForWidth(stackId, stackName, WidthColumnNames.Preferred, source, GetPreferred, SetPreferred);
        }
    }
    public LengthValueForWidth Maximum
    {
        get
        {
            return new LengthValueForWidth(stackId, stackName, WidthColumnNames.Maximum, source, GetMaximum, SetMaximum);
        }
    }

    private LengthValue GetMaximum()
    {
        return source.Maximum;
    }
    private void SetMaximum(LengthValue value)
    {
        // An unchanged value skips the whole changing event and transaction.
        if (source.Maximum != value)
        {
            SetSourceProperty(value, o => o.Maximum, nameof(Maximum));
        }
    }
    private LengthValue GetMinimum()
    {
        return source.Minimum;
    }
    private void SetMinimum(LengthValue value)
    {
        if (source.Minimum != value)
        {
            SetSourceProperty(value, o => o.Minimum, nameof(Minimum));
        }
    }
    private LengthValue GetPreferred()
    {
        return source.Preferred;
    }
    private void SetPreferred(LengthValue value)
    {
        if (source.Preferred != value)
        {
            SetSourceProperty(value, o => o.Preferred, nameof(Preferred));
        }
    }
    /// <summary>
    /// Returns false when a handler set Cancel. The handlers' actions are passed out either way.
    /// </summary>
    private bool RaisePropertyChanging(string propertyName, object newValue, out IEnumerable<Action> changingActions)
    {
        var changing = new PropertyChangingEventArgsEx(new PropertyChanging(propertyName, newValue));

        PropertyChangingEvent?.Invoke(this, changing);

        changingActions = changing.Actions;
        return !changing.Cancel;
    }
    /// <summary>
    /// The setters pass propertyName themselves, such as nameof(Maximum). Without it,
    /// CallerMemberName would fill in the calling method's name, such as "SetMaximum".
    /// </summary>
    private void SetSourceProperty<TProperty>(TProperty value, Expression<Func<WidthByLayerData, TProperty>> expression, [CallerMemberName] string propertyName = null)
    {
        // This empty sequence is always replaced by the out argument below.
        var changingActions = Enumerable.Empty<Action>();
        if (!RaisePropertyChanging(propertyName, value, out changingActions))
        {
            return;
        }

        editingService.DoInTransaction(() =>
        {
            // Actions from the changing handlers run before the property write, inside the same
            // transaction.
            foreach (Action action in changingActions)
            {
                action.Invoke();
            }
            Editor.SetProperty(source, value, expression);
            return;
        }
        );
    }
}
