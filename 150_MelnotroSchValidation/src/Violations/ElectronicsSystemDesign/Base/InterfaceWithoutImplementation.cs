/*
 * Reports an interface that has no implementation because some of its signals are unimplemented.
 * It keeps only the interface and those signals, and the message lists the sorted signal names.
 * Both the schematic path and the single affected object come from the interface's source
 * connection line link, and subclasses supply only the error kind.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Converters;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign.Base
{
  public abstract class InterfaceWithoutImplementation : SchViolation
  {
    private readonly ElectronicsSystemDesignInterfaceInfo intf;
    private readonly IReadOnlyList<ElectronicsSystemDesignSignalInfo> unimplementedSignals;

    protected InterfaceWithoutImplementation(
      TErrorKind errorKind,
      ElectronicsSystemDesignInterfaceInfo intf,
      IReadOnlyList<ElectronicsSystemDesignSignalInfo> unimplementedSignals)
      : base(errorKind)
    {
      this.intf = intf;
      this.unimplementedSignals = unimplementedSignals;
    }

    /// <summary>
    /// Unlike the connectivity and pull-up violations, only signal names are carried here and no
    /// implementation links are kept; an empty list leaves the names blank in the text.
    /// </summary>
    public override string Description()
    {
      // Sort based on signal name, since we want a user-friendly order
      string unimplementedSignalNames = string.Join(", ", this.unimplementedSignals
        .Select(unimplSig => unimplSig.Name)
        .OrderBy(unimplSigName => unimplSigName, AlphaNumericComparatorFast.Instance));

      return $"Interface {intf.Name} does not have implementation, because signals {unimplementedSignalNames} are unimplemented.";
    }

    public override string DocumentPath()
    {
      return this.intf.SourceFuncConnectionLineLink.GetSchematicFilePath();
    }

    /// <summary>
    /// Exactly one object is reported: the interface link, wrapped as a one-item sequence.
    /// </summary>
    public override IEnumerable<ICoreObject> AffectedObjects => this.intf.SourceFuncConnectionLineLink.ToSingleItemSequence();

  }
}
