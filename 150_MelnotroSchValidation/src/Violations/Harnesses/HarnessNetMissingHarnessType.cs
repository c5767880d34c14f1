/*
 * Reports a signal harness with no harness type, holding the objects involved as given; the
 * schematic path comes from the first of them.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Converters;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Harnesses
{
  public class HarnessNetMissingHarnessType : SchViolation
  {
    private readonly List<CoreObject> affectedObjects;

    public HarnessNetMissingHarnessType(TErrorKind errorKind, List<CoreObject> affectedObjects)
      : base(errorKind)
    {
      this.affectedObjects = affectedObjects;
    }

    public override string Description()
    {
      return "Missing Harness Type on Signal Harness";
    }

    public override string DocumentPath()
    {
      // The list must hold at least one object, since First() throws on an empty sequence.
      return this.affectedObjects.First().GetSchematicFilePath();
    }

    /// <summary>
    /// Returns the stored list itself, so later changes to it by the caller appear here.
    /// </summary>
    public override IEnumerable<ICoreObject> AffectedObjects => this.affectedObjects;
  }
}
