/*
 * Reports an interface whose implementation has missing or incorrect signals. Unlike the abstract
 * base violations, the class is concrete and takes the error kind as a constructor argument, so
 * callers choose the kind directly. The message lists sorted signal names, the schematic path
 * comes from the interface's source connection line link, and that link leads the affected
 * objects.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Converters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign
{
  public class InterfaceNotProperlyImplemented : SchViolation
  {
    private readonly ElectronicsSystemDesignInterfaceInfo intf;
    private readonly IReadOnlyList<ElectronicsSystemDesignSignalInfo> erroneousSignals;
    /// <summary>
    /// This list may be null; AffectedObjects then reports only the interface link.
    /// </summary>
    private readonly IReadOnlyList<ConnectionLink> incorrectImplementationsConnLinks;

    public InterfaceNotProperlyImplemented(
      TErrorKind errorKind,
      ElectronicsSystemDesignInterfaceInfo intf,
      IReadOnlyList<ElectronicsSystemDesignSignalInfo> erroneousSignals,
      IReadOnlyList<ConnectionLink> incorrectImplementationsConnLinks)
      : base(errorKind)
    {
      this.intf = intf;
      this.erroneousSignals = erroneousSignals;
      this.incorrectImplementationsConnLinks = incorrectImplementationsConnLinks;
    }

    public override string Description()
    {
      // Sort based on signal name, since we want a user-friendly order
      string erroneousSignalNames = string.Join(", ", this.erroneousSignals
        .Select(erroneousSignal => erroneousSignal.Name)
        .OrderBy(erroneousSignalName => erroneousSignalName, AlphaNumericComparatorFast.Instance));

      return $"Interface {intf.Name} is not properly implemented. Missing/incorrect signals: {erroneousSignalNames}.";
    }

    public override string DocumentPath()
    {
      return intf.SourceFuncConnectionLineLink.GetSchematicFilePath();
    }

    public override IEnumerable<ICoreObject> AffectedObjects
    {
      get
      {
        yield return intf.SourceFuncConnectionLineLink;
        // A null list stops the iterator after the interface link instead of throwing in the
        // foreach; an empty list gives the same result.
        if (incorrectImplementationsConnLinks == null)
        {
          yield break;
        }

        foreach (var connLink in incorrectImplementationsConnLinks)
        {
          yield return connLink;
        }
      }
    }
  }
}
