/*
 * Registers the property validators of the system-design model with a ValidationService. Run
 * stores the service and the accessor provider in fields. For each rule it builds a
 * PropertyAccessor from a lambda and adds a validator for that object type and property.
 * Functional blocks and logical and physical connections use the generic sibling-uniqueness
 * validator with the default string rules. Modules, entries, connection points and parameters use
 * the dedicated validator classes.
 */
using System;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.Validators.Logical;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;

namespace Melnotro.Designer.SystemDesign.Validators;

public class ValidationServiceInitializer : ValidationServiceInitializerBase
{
    /// <summary>
    /// Set by Run and read by AddUniquePropertyValueLogicalValidator, so that helper works only
    /// after Run has assigned them.
    /// </summary>
    private ValidationService validationService;
    private IPropertyAccessorProvider propertyAccessorProvider;

    /// <summary>
    /// Wraps the projected property in a UniquePropertyValueLogicalValidator whose emptiness and
    /// equality tests are the given delegates.
    /// </summary>
    private void AddUniquePropertyValueLogicalValidator<TObject, TProperty>(Expression<Func<TObject, TProperty>> projection, Func<TProperty, bool> isValueEmptyMethod, Func<TProperty, TProperty, bool> isSameValuesMethod)
        where TObject : BaseLogicalObject
    {
        var validator = new UniquePropertyValueLogicalValidator<TObject, TProperty>(propertyAccessorProvider.GetAccessor<TObject, TProperty>(projection))
        {
            IsValueEmptyMethod = isValueEmptyMethod,
            IsSameValuesMethod = isSameValuesMethod
        };

        validationService.AddValidator<TObject, TProperty>(validator);
    }

    public override void Run(ValidationService validationService, IPropertyAccessorProvider propertyAccessorProvider)
    {
        this.validationService = validationService;
        this.propertyAccessorProvider = propertyAccessorProvider;

        // Each designator must be non-empty and differ from the designators of other items in the
        // same container of that type.
        AddUniquePropertyValueLogicalValidator<FunctionalBlock, string>(b => b.Designator, DefaultIsEmptyStringMethod, DefaultIsSameStringsMethod);
        AddUniquePropertyValueLogicalValidator<LogicalConnection, string>(c => c.Designator, DefaultIsEmptyStringMethod, DefaultIsSameStringsMethod);
        AddUniquePropertyValueLogicalValidator<PhysicalConnection, string>(c => c.Designator, DefaultIsEmptyStringMethod, DefaultIsSameStringsMethod);

        // Modules and virtual modules each get a validator that also searches the other kind's
        // siblings.
        var moduleDesignatorAccessor = propertyAccessorProvider.GetAccessor<Module, string>(m => m.Designator);
        validationService.AddValidator<Module, string>(new ModuleDesignatorValidator<Module>(moduleDesignatorAccessor));

        var virtualModuleDesignatorAccessor = propertyAccessorProvider.GetAccessor<VirtualModule, string>(m => m.Designator);
        validationService.AddValidator<VirtualModule, string>(new ModuleDesignatorValidator<VirtualModule>(virtualModuleDesignatorAccessor));

        // Defined and calculated designators are validated separately, each against every
        // designator the sibling entries enumerate.
        var moduleEntryDefinedDesignatorAccessor = propertyAccessorProvider.GetAccessor<ModuleEntry, string>(e => e.DefinedDesignator);
        validationService.AddValidator<ModuleEntry, string>(new EntryDesignatorValidator<ModuleEntry>(moduleEntryDefinedDesignatorAccessor));

        var moduleEntryCalculatedDesignatorAccessor = propertyAccessorProvider.GetAccessor<ModuleEntry, string>(e => e.CalculatedDesignator);
        validationService.AddValidator<ModuleEntry, string>(new EntryDesignatorValidator<ModuleEntry>(moduleEntryCalculatedDesignatorAccessor));

        var connectionEntryDefinedDesignatorAccessor = propertyAccessorProvider.GetAccessor<ConnectionEntry, string>(e => e.DefinedDesignator);
        validationService.AddValidator<ConnectionEntry, string>(new EntryDesignatorValidator<ConnectionEntry>(connectionEntryDefinedDesignatorAccessor));

        var connectionEntryCalculatedDesignatorAccessor = propertyAccessorProvider.GetAccessor<ConnectionEntry, string>(e => e.CalculatedDesignator);
        validationService.AddValidator<ConnectionEntry, string>(new EntryDesignatorValidator<ConnectionEntry>(connectionEntryCalculatedDesignatorAccessor));

        // Validated on the graphical connection point but compared against the designators of its
        // logical connection entry's siblings.
        var firstChildDesignatorAccessor = propertyAccessorProvider.GetAccessor<ConnectionPointDocumentItem, string>(e => e.FirstChildDesignator);
        validationService.AddValidator<ConnectionPointDocumentItem, string>(new EntryFirstChildDesignatorValidator<ConnectionPointDocumentItem>(firstChildDesignatorAccessor));

        // Parameter names must be non-empty, unique among siblings and free of the characters
        // ParameterNameValidator forbids.
        var parameterNameAccessor = propertyAccessorProvider.GetAccessor<Parameter, string>(p => p.Name);
        validationService.AddValidator<Parameter, string>(new ParameterNameValidator<Parameter>(parameterNameAccessor));
    }
}
