/*
 * Reports a functional block whose key components have no implementation at all. It keeps the
 * function info and the unimplemented components, and lists their family descriptions in sorted
 * order in the message. Both the schematic path and the single affected object are taken from the
 * source functional block.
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
  public class FunctionalBlockKeyComponentsWithoutImplementation : SchViolation
  {
    private readonly ElectronicsSystemDesignFunctionInfo function;
    private readonly IReadOnlyList<ElectronicsSystemDesignKeyComponentInfo> unimplementedKeyComponents;

    public FunctionalBlockKeyComponentsWithoutImplementation(ElectronicsSystemDesignFunctionInfo function,
      IReadOnlyList<ElectronicsSystemDesignKeyComponentInfo> unimplementedKeyComponents)
      : base(TErrorKind.ERRR_FUNCTIONAL_BLOCK_KEY_COMPONENTS_WITHOUT_IMPLEMENTATION)
    {
      this.function = function;
      this.unimplementedKeyComponents = unimplementedKeyComponents;
    }

    /// <summary>
    /// As in the not-properly-implemented case, the local string hides the field, so the list is
    /// read through "this."; an empty list leaves "Unimplemented key components: .".
    /// </summary>
    public override string Description()
    {
      // Sort based on family description, since we want a user-friendly order
      string unimplementedKeyComponents = string.Join(", ", this.unimplementedKeyComponents
        .Select(unimplKeyComp => unimplKeyComp.FamilyDescription)
        .OrderBy(unimplKeyCompFamilyDescr => unimplKeyCompFamilyDescr, AlphaNumericComparatorFast.Instance));

      return $"Functional Block {function.Name} key components do not have implementation. Unimplemented key components: {unimplementedKeyComponents}.";
    }

    public override string DocumentPath()
    {
      return function.SourceFunctionalBlock.GetSchematicFilePath();
    }

    /// <summary>
    /// Only the block is yielded; the components' Implementation is never read here, unlike the
    /// not-properly-implemented violation.
    /// </summary>
    public override IEnumerable<ICoreObject> AffectedObjects => this.function.SourceFunctionalBlock.ToSingleItemSequence();

  }
}
