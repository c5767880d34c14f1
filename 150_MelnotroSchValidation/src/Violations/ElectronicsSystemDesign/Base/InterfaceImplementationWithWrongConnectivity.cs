/*
 * Reports that an interface's implementation is wired wrongly, keeping the interface, the signals
 * found in error and the connection links of the faulty implementation. Subclasses only pick the
 * error kind. The description names the interface and lists the signal names, and the document
 * path comes from the interface's source connection line link. The affected objects start with
 * that link and are followed by each faulty link.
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
  public abstract class InterfaceImplementationWithWrongConnectivity : SchViolation
  {
    private readonly ElectronicsSystemDesignInterfaceInfo intf;
    private readonly IReadOnlyList<ElectronicsSystemDesignSignalInfo> erroneousSignals;
    private readonly IReadOnlyList<ConnectionLink> erroneousImplementationsConnLinks;

    protected InterfaceImplementationWithWrongConnectivity(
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
    /// An empty signal list still yields a message, which then ends in "Erroneous signals: .".
    /// </summary>
    public override string Description()
    {
      // Sort based on signal name, since we want a user-friendly order
      string erroneousSignalNames = string.Join(", ", this.erroneousSignals
        .Select(erroneousSignal => erroneousSignal.Name)
        .OrderBy(erroneousSignalName => erroneousSignalName, AlphaNumericComparatorFast.Instance));

      return $"Interface {intf.Name} implementation has wrong connectivity. Erroneous signals: {erroneousSignalNames}.";
    }

    public override string DocumentPath()
    {
      return intf.SourceFuncConnectionLineLink.GetSchematicFilePath();
    }

    public override IEnumerable<ICoreObject> AffectedObjects
    {
      get
      {
        // This is a lazy iterator: the source link always comes first, then the faulty links in
        // list order, and the list is read again on each enumeration, so it must not be null.
        yield return intf.SourceFuncConnectionLineLink;
        foreach (var connLink in this.erroneousImplementationsConnLinks)
        {
          yield return connLink;
        }
      }
    }
  }
}
