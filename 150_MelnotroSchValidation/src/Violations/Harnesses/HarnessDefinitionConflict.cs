/*
 * Reports conflicting harness definitions for one harness type, keeping the detected connector,
 * all the connectors involved and the conflicting definitions. The type in the message is taken
 * from the first connector, the schematic path from the detected connector, and the sort key from
 * the detected connector's name.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Converters;
using Melnotro.Sch.Compilation.DesignExtensions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Harnesses
{
  public class HarnessDefinitionConflict : SchViolation
  {
    private readonly HarnessConnector detectedHarness;
    private readonly List<HarnessConnector> harnessConnectors;
    private readonly List<HarnessDefinitionInfo> harnessDefinitions;

    public HarnessDefinitionConflict(TErrorKind errorKind, HarnessConnector detectedHarness, List<HarnessConnector> harnessConnectors,
      List<HarnessDefinitionInfo> harnessDefinitions)
      : base(errorKind)
    {
      this.detectedHarness = detectedHarness;
      this.harnessConnectors = harnessConnectors;
      this.harnessDefinitions = harnessDefinitions;
    }

    public override string Description()
    {
      // Requires at least one connector, and the harness type is read from the first one only.
      return $"Conflicting Harness Definition for {harnessConnectors[0].GetHarnessType()}";
    }

    public override string DocumentPath()
    {
      return this.detectedHarness.GetSchematicFilePath();
    }

    /// <summary>
    /// Definitions come first, then connectors, each in their list order.
    /// </summary>
    public override IEnumerable<ICoreObject> AffectedObjects => (IEnumerable<ICoreObject>)harnessDefinitions.Concat(harnessConnectors.Cast<CoreObject>());
    protected override string OrderByValue => detectedHarness.GetName();
  }
}
