/*
 * Reports a functional block that has no implementation, carrying only its function info. The
 * block's name fills the message, and its source functional block gives both the schematic path
 * and the single affected object.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign
{
  public class FunctionalBlockWithoutImplementation : SchViolation
  {
    private readonly ElectronicsSystemDesignFunctionInfo function;

    public FunctionalBlockWithoutImplementation(ElectronicsSystemDesignFunctionInfo function)
      : base(TErrorKind.ERRR_FUNCTIONAL_BLOCK_WITHOUT_IMPLEMENTATION)
    {
      this.function = function;
    }

    public override string Description()
    {
      // Unlike the key-component messages, this text lists nothing beyond the block name.
      return $"Functional Block {function.Name} does not have implementation";
    }

    public override string DocumentPath()
    {
      return function.SourceFunctionalBlock.GetSchematicFilePath();
    }

    public override IEnumerable<ICoreObject> AffectedObjects => this.function.SourceFunctionalBlock.ToSingleItemSequence();

  }
}
