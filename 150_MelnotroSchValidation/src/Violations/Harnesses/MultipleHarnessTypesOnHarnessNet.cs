/*
 * Reports a harness net carrying more than one harness type, keeping the objects involved and the
 * type names found.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Harnesses
{
  public class MultipleHarnessTypesOnHarnessNet : SchViolation
  {
    private readonly CoreObject[] affectedObjects;
    private readonly string[] harnessTypes;

    public MultipleHarnessTypesOnHarnessNet(TErrorKind errorKind, CoreObject[] affectedObjects, string[] harnessTypes)
      : base(errorKind)
    {
      this.affectedObjects = affectedObjects;
      this.harnessTypes = harnessTypes;
    }

    public override string Description()
    {
      // Types are joined in array order; for example, A and B give "Multiple Harness Types on
      // harness A, B".
      return "Multiple Harness Types on harness " + string.Join(", ", harnessTypes);
    }

    public override string DocumentPath()
    {
      // First() throws on an empty array, and a null first element yields a null path through the
      // ?. operator.
      return (this.AffectedObjects.First() as CoreObject)?.GetSchematicFilePath();
    }

    public override IEnumerable<ICoreObject> AffectedObjects => this.affectedObjects;
  }
}
