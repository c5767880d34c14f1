/*
 * Keeps module and virtual-module designators unique within their owner. It checks siblings of
 * both kinds, so a module cannot reuse a virtual module's designator and a virtual module cannot
 * reuse a module's.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;

namespace Melnotro.Designer.SystemDesign.Validators.Logical;

internal class ModuleDesignatorValidator<TModule> : UniquePropertyValueValidator<TModule, string> where TModule : BlockObject
{
    internal ModuleDesignatorValidator(PropertyAccessor<TModule, string> accessor) : base(accessor)
    {
    }

    protected override bool IsValueEmpty(string value)
    {
        return ValidationServiceInitializerBase.DefaultIsEmptyStringMethod(value);
    }

    protected override bool IsSameValues(string value1, string value2)
    {
        return ValidationServiceInitializerBase.DefaultIsSameStringsMethod(value1, value2);
    }

    protected override bool FindDuplicates(TModule obj, string value)
    {
        // Runs any FindDuplicatesMethod delegate first. ValidationServiceInitializer sets none for
        // this validator, so there this check returns false.
        if (base.FindDuplicates(obj, value))
            return true;

        // Each list is searched only if the owner exposes it as a container; ReferenceEquals keeps
        // obj from matching itself.
        if (obj.Owner is IContainer<Module> modulesOwner && modulesOwner.Items.Any(i => !ReferenceEquals(i, obj) && IsSameValues(i.Designator, value)))
            return true;

        if (obj.Owner is IContainer<VirtualModule> virtualModulesOwner && virtualModulesOwner.Items.Any(i => !ReferenceEquals(i, obj) && IsSameValues(i.Designator, value)))
            return true;

        return false;
    }
}
