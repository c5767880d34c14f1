/*
 * Reports a functional block whose key components are implemented incorrectly. It holds the
 * block's function info and the failing key components, and the message lists their family
 * descriptions in sorted order. The schematic path comes from the source functional block. The
 * affected objects are that block followed by the part implementing each failing component, and
 * the error kind is fixed in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Converters;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign
{
  public class FunctionalBlockKeyComponentsNotProperlyImplemented : SchViolation
  {
    private readonly ElectronicsSystemDesignFunctionInfo function;
    private readonly IReadOnlyList<ElectronicsSystemDesignKeyComponentInfo> erroneousKeyComponents;

    public FunctionalBlockKeyComponentsNotProperlyImplemented(
      ElectronicsSystemDesignFunctionInfo function,
      IReadOnlyList<ElectronicsSystemDesignKeyComponentInfo> erroneousKeyComponents)
      : base(TErrorKind.ERRR_FUNCTIONAL_BLOCK_KEY_COMPONENTS_NOT_PROPERLY_IMPLEMENTED)
    {
      this.function = function;
      this.erroneousKeyComponents = erroneousKeyComponents;
    }

    /// <summary>
    /// The local string shares the field's name, so the list is reached through "this."; without
    /// the prefix the name would refer to the string being declared.
    /// </summary>
    public override string Description()
    {
      // Sort based on family description, since we want a user-friendly order
      string erroneousKeyComponents = string.Join(", ", this.erroneousKeyComponents
        .Select(errorKeyComp => errorKeyComp.FamilyDescription)
        .OrderBy(errorKeyCompFamilyDescr => errorKeyCompFamilyDescr, AlphaNumericComparatorFast.Instance));

      return $"Functional Block {function.Name} key components are not properly implemented. Erroneous key components: {erroneousKeyComponents}.";
    }

    public override string DocumentPath()
    {
      return function.SourceFunctionalBlock.GetSchematicFilePath();
    }

    public override IEnumerable<ICoreObject> AffectedObjects
    {
      get
      {
        // The block comes first and the parts follow in list order; each failing component must
        // have an Implementation with a Part, since both are dereferenced without a check.
        yield return this.function.SourceFunctionalBlock;
        foreach (var part in this.erroneousKeyComponents.Select(errorKeyComp => errorKeyComp.Implementation.Part))
          yield return part;
      }
    }

  }
}
