/*
 * Reports that an interface's implementation lacks pull-up resistors on some signals. It stores
 * the interface, the failing signals and the connection links of the implementations in question,
 * and subclasses supply only the error kind. The text, the schematic path and the affected objects
 * all come from these three fields. The interface's source connection line link serves as both the
 * path source and the first affected object.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Converters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign.Base
{
  public abstract class InterfaceImplementationWithoutPullUpResistors : SchViolation
  {
    private readonly ElectronicsSystemDesignInterfaceInfo intf;
    private readonly IReadOnlyList<ElectronicsSystemDesignSignalInfo> erroneousSignals;
    private readonly IReadOnlyList<ConnectionLink> erroneousImplementationsConnLinks;

    protected InterfaceImplementationWithoutPullUpResistors(
      TErrorKind errorKind,
      ElectronicsSystemDesignInterfaceInfo intf,
      IReadOnlyList<ElectronicsSystemDesignSignalInfo> erroneousSignals,
      IReadOnlyList<ConnectionLink> erroneousImplementationsConnLinks)
      : base(errorKind)
    {
      this.intf = intf;
      this.erroneousSignals = erroneousSignals;
      this.erroneousImplementationsConnLinks = erroneousImplementationsConnLinks;
    }

    /// <summary>
    /// Names are joined with ", " after sorting, so the message does not depend on the order in
    /// which the caller collected the signals.
    /// </summary>
    public override string Description()
    {
      // Sort based on signal name, since we want a user-friendly order
      string erroneousSignalNames = string.Join(", ", this.erroneousSignals
        .Select(erroneousSignal => erroneousSignal.Name)
        .OrderBy(erroneousSignalName => erroneousSignalName, AlphaNumericComparatorFast.Instance));

      return $"Interface {intf.Name} implementation contains no pull-up resistors. Erroneous signals: {erroneousSignalNames}.";
    }

    public override string DocumentPath()
    {
      return intf.SourceFuncConnectionLineLink.GetSchematicFilePath();
    }

    public override IEnumerable<ICoreObject> AffectedObjects
    {
      get
      {
        // Yielded before the loop so the interface line always leads the list, even when no links
        // are given; a null list fails only when enumeration reaches the loop.
        yield return intf.SourceFuncConnectionLineLink;
        foreach (var connLink in this.erroneousImplementationsConnLinks)
        {
          yield return connLink;
        }
      }
    }
  }
}
