/*
 * Validates each functional block of the electronics system design. A function with no
 * implementing schematics gets one violation and no further checks. Otherwise each key component
 * is classed as unimplemented, erroneous or correct. Up to two more violations follow, one for
 * each group that is not empty.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign;

namespace Melnotro.Sch.Validation.Checks.ElectronicsSystemDesign;

public class FunctionalBlockIntegrityCheck : ProjectViolationCheck
{
    public override void Visit(ElectronicsSystemDesignFunctionInfo function)
    {
        // The early return means the key components of a function without schematics are never
        // reported separately.
        if (function.ImplementingSchematicsFilePaths.IsEmpty())
        {
            AddViolation(new FunctionalBlockWithoutImplementation(function));
            return;
        }

        // Both lists stay null until their first entry, and that decides which of the two
        // violations below is raised.
        List<ElectronicsSystemDesignKeyComponentInfo>? unimplementedKeyComponents = null;
        List<ElectronicsSystemDesignKeyComponentInfo>? erroneousKeyComponents = null;

        void AddUnimplementedKeyComponent(ElectronicsSystemDesignKeyComponentInfo unimplementedKeyComponent)
        {
            unimplementedKeyComponents ??= new List<ElectronicsSystemDesignKeyComponentInfo>();
            unimplementedKeyComponents.Add(unimplementedKeyComponent);
        }

        void AddErroneousKeyComponent(ElectronicsSystemDesignKeyComponentInfo erroneousKeyComponent)
        {
            erroneousKeyComponents ??= new List<ElectronicsSystemDesignKeyComponentInfo>();
            erroneousKeyComponents.Add(erroneousKeyComponent);
        }

        foreach (ElectronicsSystemDesignKeyComponentInfo keyComponent in function.KeyComponents)
        {
            if (keyComponent.Implementation is null)
            {
                AddUnimplementedKeyComponent(keyComponent);
            }
            else if (!keyComponent.FamilyDescription.EqualsIgnoreCase(keyComponent.Implementation.Part.GetComment().Value))
            {
                AddErroneousKeyComponent(keyComponent);
            }
            else
            {
                bool hasMatchingImplementation = false;

                // A component passes if any of its subparts sits on any implementing schematic;
                // subparts on a.SchDoc and b.SchDoc pass for a function implemented on b.SchDoc.
                foreach (string implementingSchematicFilePath in function.ImplementingSchematicsFilePaths)
                {
                    if (keyComponent.Implementation.GetSubParts()
                                    .Select(implSubPart => implSubPart.Part.GetSchematicFilePath())
                                    .Any(schematicFilePath => schematicFilePath.EqualsIgnoreCase(implementingSchematicFilePath)))
                    {
                        hasMatchingImplementation = true;
                        break;
                    }
                }

                if (!hasMatchingImplementation)
                {
                    AddErroneousKeyComponent(keyComponent);
                }
            }
        }

        // Both violations can be raised for the same function when some components are missing and
        // others are wrong.
        if (unimplementedKeyComponents is not null)
        {
            AddViolation(new FunctionalBlockKeyComponentsWithoutImplementation(function, unimplementedKeyComponents));
        }

        if (erroneousKeyComponents is not null)
        {
            AddViolation(new FunctionalBlockKeyComponentsNotProperlyImplemented(function, erroneousKeyComponents));
        }
    }
}
