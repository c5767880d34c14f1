/*
 * Fills in designators for logical objects as soon as they are added to a document. Initialize
 * registers generators for seven object types in a table keyed by type. The types are modules,
 * functional blocks, virtual modules, module and connection entries, and logical and physical
 * connections. Subscribe hooks a listener for property-change messages. For each message, the
 * handler walks the seven types in a fixed order, picks out the newly added objects of each type
 * that are owned by the message's object, and passes them to every generator registered for that
 * type. Initialize has to fill the table before the first message is handled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants.Generators;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Preferences;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.Infrastructure.Implementation.Assistants;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;

namespace Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants
{

public class DesignatorAssistant : DocumentContextAssistantBase
{
    [Import]
    private IPropertyAccessorProvider? propertyAccessorProvider;
        
    [Import]
    private IValidationService validationService;

    [Import]
    private IPrimitivesDefaultsSettingsService primitivesDefaultsSettings;

    /// <summary>
    /// Maps an object type to its generators. The lists hold object because each one stores
    /// BaseGenerator&lt;T&gt; for a different T, and GetGenerators casts them back.
    /// </summary>
    private readonly Dictionary<Type, List<object>> generators = new();

    public override void Initialize()
    {
        base.Initialize();
        AddGenerator(new LogicalDesignatorGenerator<Module>(m => m.Designator, this.propertyAccessorProvider, this.validationService, this.primitivesDefaultsSettings));
        AddGenerator(new LogicalDesignatorGenerator<FunctionalBlock>(b => b.Designator, this.propertyAccessorProvider, this.validationService, this.primitivesDefaultsSettings));
        AddGenerator(new LogicalDesignatorGenerator<VirtualModule>(m => m.Designator, this.propertyAccessorProvider, this.validationService, this.primitivesDefaultsSettings));

        AddGenerator(new EntryDesignatorGenerator<ModuleEntry>(this.propertyAccessorProvider, this.validationService, this.primitivesDefaultsSettings, false));
        AddGenerator(new EntryDesignatorGenerator<ConnectionEntry>(this.propertyAccessorProvider, this.validationService, this.primitivesDefaultsSettings, true));

        AddGenerator(new LogicalConnectionDesignatorGenerator(this.propertyAccessorProvider, this.validationService, this.primitivesDefaultsSettings));
        AddGenerator(new PhysicalConnectionDesignatorGenerator(this.propertyAccessorProvider, this.validationService, this.primitivesDefaultsSettings));
    }

    /// <summary>
    /// The types are handled one after another, so generators for modules finish before entries and
    /// connections from the same message are processed.
    /// </summary>
    private void ObjectPropertiesChangeMessageHandler(IObjectPropertiesChangeMessage message)
    {
        GenerateValuesForAddedObjects<Module>(message);
        GenerateValuesForAddedObjects<FunctionalBlock>(message);
        GenerateValuesForAddedObjects<VirtualModule>(message);
        GenerateValuesForAddedObjects<ModuleEntry>(message);
        GenerateValuesForAddedObjects<ConnectionEntry>(message);
        GenerateValuesForAddedObjects<LogicalConnection>(message);
        GenerateValuesForAddedObjects<PhysicalConnection>(message);
    }

    /// <summary>
    /// Groups generators by TObject and creates the list the first time a type is registered. A
    /// second generator for the same type is appended, and both run on each message.
    /// </summary>
    private void AddGenerator<TObject>(BaseGenerator<TObject> generator)
    {
        Type objectType = typeof(TObject);
        if (!this.generators.TryGetValue(objectType, out List<object>? value))
        {
            value = new List<object>();
            this.generators.Add(objectType, value);
        }

        value.Add(generator);
    }

    private IEnumerable<BaseGenerator<TObject>> GetGenerators<TObject>()
    {
        Type objectType = typeof(TObject);
        generators.TryGetValue(objectType, out List<object>? genertors);
        return genertors.Cast<BaseGenerator<TObject>>();
    }

    protected override void Subscribe()
    {
        this.Context.AddListener<IObjectPropertiesChangeMessage>(this, ObjectPropertiesChangeMessageHandler);
    }

    protected override void Unsubscribe()
    {
        this.Context.RemoveListener<IObjectPropertiesChangeMessage>(this, ObjectPropertiesChangeMessageHandler);
    }

    /// <summary>
    /// Nothing is generated when the message added no item of type T under its object; otherwise
    /// each generator for T receives the whole batch at once.
    /// </summary>
    private void GenerateValuesForAddedObjects<T>(IObjectPropertiesChangeMessage message) where T : BaseLogicalObject
    {
        IEnumerable<T> items = this.FindAddedItemsCheckBaseLogicalObjects<T>(message);
        if (items.IsNullOrEmpty())
        {
            return;
        }

        foreach (BaseGenerator<T> generator in this.GetGenerators<T>())
        {
            generator.GenerateAndSetValues(items);
        }
    }

    private IEnumerable<TItem> FindAddedItemsCheckBaseLogicalObjects<TItem>(IObjectPropertiesChangeMessage message) where TItem : BaseLogicalObject
    {
        // Added items are found two ways: those reported directly as TItem, and those reported as
        // BaseLogicalObject that are TItem at runtime. Only items whose Owner is the message's
        // object are kept, so items added under other owners are ignored.
        IEnumerable<TItem> items = ObjectPropertiesChangeMessageHelper.FindAddedItems<TItem>(message).Concat(ObjectPropertiesChangeMessageHelper.FindAddedItems<BaseLogicalObject>(message).OfType<TItem>());
        return items.Where(i => i.Owner == message.Object);
    }
}
}
