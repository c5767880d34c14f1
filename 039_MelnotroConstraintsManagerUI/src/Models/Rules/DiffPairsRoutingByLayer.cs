/*
 * Adapts one layer's differential pair routing data for the UI. Layer fields are read-only, and
 * the three width and three gap values are editable wrappers. The constructor registers a listener
 * for property changes on the source object. Each changed property is raised again as a change on
 * this model, and Dispose removes that listener. A write skips unchanged values, then raises
 * PropertyChangingEvent, which can cancel it or queue actions. If not cancelled, it runs those
 * actions and the editor's SetProperty inside one DoInTransaction call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules.Routing.DiffPairsRoutingPart;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands.Messages;
using System.Runtime.CompilerServices;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

public class DiffPairsRoutingByLayer : EntityModel
{
    /// <summary>
    /// Subscribers get the property name and the new value before a write. Setting Cancel stops the
    /// write. Actions they add run in the transaction before the value is stored.
    /// </summary>
    public event EventHandler<PropertyChangingEventArgsEx> PropertyChangingEvent;
    private readonly IEditingService editingService;
    private readonly DiffPairsRoutingByLayerData source;
    private readonly string stackName;
    private readonly string stackId;

    public DiffPairsRoutingByLayer(DiffPairsRoutingByLayerData data, string stackId, string stackName, IEditingService editingService)
    {
        this.editingService = editingService;
        source = data;
        this.stackName = stackName;
        this.stackId = stackId;
        SubscribeOnSourceChangeEvents();
    }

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
    /// Re-raising each changed name makes bindings read the getters again, which then build
    /// wrappers over the updated source values.
    /// </summary>
    private void SourceChangeHandler(IObjectPropertiesChangeMessage message)
    {
        foreach (var property in ObjectPropertiesChangeMessageHelper.GetChangedProperties(message))
        {
            RaisePropertyChanged(property);
        }
    }

    public int Order => source.Order;
    public uint LayerId => source.LayerId;
    public string LayerName => source.LayerName;
    public uint LayerColor => source.LayerColor;
    public Abstractions.DataModel.LayerTypeEnum LayerType => source.LayerType;
    /// <summary>
    /// The editor is fetched on the first write and cached in the editor field.
    /// </summary>
    private IEditor Editor => editor ??= editingService.GetEditor<DiffPairsRoutingByLayerData>();
    /// <summary>
    /// Each get builds a new wrapper with the stack id, stack name and column name. The wrapper
    /// reads the current value through the lambda and writes through SetMinimumWidth. The other
    /// five values follow the same pattern.
    /// </summary>
    public LengthValueForDiffPairsRouting MinimumWidth
    {
        get
        {
            return new LengthValueForDiffPairsRouting(stackId, stackName, DiffPairsRoutingColumnNames.MinimumWidth, source,
                () => source.MinimumWidth,
                SetMinimumWidth);
        }
    }

    /// <summary>
    /// The equality check means an unchanged value raises no changing event and opens no
    /// transaction.
    /// </summary>
    private void SetMinimumWidth(LengthValue value)
    {
        if (source.MinimumWidth != value)
        {
            SetSourceProperty(value, obj => obj.MinimumWidth);
        }
    }
    public LengthValueForDiffPairsRouting PreferredWidth
    {
        get
        {
            return new LengthValueForDiffPairsRouting(stackId, stackName, DiffPairsRoutingColumnNames.PreferredWidth, source,
                () => source.PreferredWidth,
                SetPreferredWidth);
        }
    }

    private void SetPreferredWidth(LengthValue value)
    {
        if (source.PreferredWidth != value)
        {
            SetSourceProperty(value, obj => obj.PreferredWidth);
        }
    }
    public LengthValueForDiffPairsRouting MaximumWidth
    {
        get
        {
            return new LengthValueForDiffPairsRouting(stackId, stackName, DiffPairsRoutingColumnNames.MaximumWidth, source,
                () => source.MaximumWidth,
                SetMaximumWidth);
        }
    }

    private void SetMaximumWidth(LengthValue value)
    {
        if (source.MaximumWidth != value)
        {
            SetSourceProperty(value, obj => obj.MaximumWidth);
        }
    }
    public LengthValueForDiffPairsRouting MinimumGap
    {
        get
        {
            // The column name tells the wrapper which value it stands for. Each wrapper must get
            // its own column name.
            return new LengthValueForDiffPairsRouting(stackId, stackName, DiffPairsRoutingColumnNames.MinimumGap, source,
                () => source.MinimumGap,
                SetMinimumGap);
        }
    }
    private void SetMinimumGap(LengthValue value)
    {
        if (source.MinimumGap != value)
        {
            SetSourceProperty(value, obj => obj.MinimumGap);
        }
    }
    public LengthValueForDiffPairsRouting PreferredGap
    {
        get
        {
            return new LengthValueForDiffPairsRouting(stackId, stackName, DiffPairsRoutingColumnNames.PreferredGap, source,
                () => source.PreferredGap,
                SetPreferredGap);
        }
    }

    private void SetPreferredGap(LengthValue value)
    {
        if (source.PreferredGap != value)
        {
            SetSourceProperty(value, obj => obj.PreferredGap);
        }
    }
    public LengthValueForDiffPairsRouting MaximumGap
    {
        get
        {
            return new LengthValueForDiffPairsRouting(stackId, stackName, DiffPairsRoutingColumnNames.MaximumGap, source,
                () => source.MaximumGap,
                SetMaximumGap);
        }
    }
    private void SetMaximumGap(LengthValue value)
    {
        if (source.MaximumGap != value)
        {
            SetSourceProperty(value, obj => obj.MaximumGap);
        }
    }

    /// <summary>
    /// Returns false when a subscriber set Cancel. The Actions list is handed back either way, but
    /// the caller ignores it on a false result.
    /// </summary>
    private bool RaisePropertyChanging(string propertyName, object newValue,
        out IEnumerable<Action> changingActions)
    {
        var args = new PropertyChangingEventArgsEx(
            new PropertyChanging(propertyName, newValue));
        PropertyChangingEvent?.Invoke(this, args);

        changingActions = args.Actions;
        return !args.Cancel;
    }

    private void SetSourceProperty<TProperty>(TProperty value,
        System.Linq.Expressions.Expression<Func<DiffPairsRoutingByLayerData, TProperty>> expression,
        [CallerMemberName] string propertyName = null)
    {
        var changingActions = Enumerable.Empty<Action>();
        // The name comes from the lambda's member, so obj => obj.MaximumGap gives "MaximumGap".
        // The caller-supplied name, such as SetMaximumGap, is used only if the body is not a
        // member access.
        propertyName = (expression.Body as System.Linq.Expressions.MemberExpression)?.Member.Name ?? propertyName;
        if (!RaisePropertyChanging(propertyName, value, out changingActions))
        {
            return;
        }

        // The queued actions run first and the source value is set last, all inside the same
        // DoInTransaction call.
        editingService.DoInTransaction(() =>
        {
            foreach (var action in changingActions)
            {
                action();
            }

            Editor.SetProperty(source, value, expression, null);
        });
    }

    /// <summary>
    /// Holds the editor for the Editor property. It stays null until the first write.
    /// </summary>
    private IEditor editor;
}
