/*
 * Reports a harness entry whose harness type names no known definition, keeping the entry and the
 * type text. The entry gives both the schematic path and the only affected object.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Converters;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Harnesses
{
  public class UnknownHarnessDefinitionName : SchViolation
  {
    private readonly string harnessType;
    private readonly HarnessEntry affectedObject;

    public UnknownHarnessDefinitionName(TErrorKind errorKind, HarnessEntry affectedObject, string harnessType) : base(errorKind)
    {
      this.affectedObject = affectedObject;
      this.harnessType = harnessType;
    }

    public override string Description()
    {
      // The type text is appended unquoted, so a null type leaves the message ending in "Type ".
      return "Unknown Harness Type " + this.harnessType;
    }

    public override string DocumentPath()
    {
      return this.affectedObject.GetSchematicFilePath();
    }

    public override IEnumerable<ICoreObject> AffectedObjects { get { yield return this.affectedObject; } }
    /// <summary>
    /// Sorted by location alone, since the type text is not part of the key.
    /// </summary>
    protected override string OrderByValue => this.affectedObject.Location.ToString();
  }
}
