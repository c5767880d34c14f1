namespace Melnotro.ActiveBOM.Transforms;

using Melnotro.ActiveBOM;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Transforms;
using Melnotro.BOM.Validation;
using System.Linq;

/// <summary>
/// Transforms part issues to BOM parameters.
/// It is out of base transform assembly because is uses active BOM validation.
/// </summary>
internal sealed class IssuesTransform: IBomSchemaTransform {
	public static IBomSchemaTransform Default => new IssuesTransform();

  private IssuesTransform() { }

  public IBomSchema TransformSchema(IBomSchema schema) {
    // The cast requires the schema to be managed by ActiveBomManager; any other manager throws
    // InvalidCastException.
    var issues = ((ActiveBomManager)schema.Manager).GetIssues(schema);

    foreach (var c in schema.Components) {
      var partIssues = issues.For(c);
      // Status is the summary of all issue levels for the part, and details list the descriptions
      // comma-separated.
      var status = partIssues.Select(r => r.Level).SummaryLevel().DisplayName();
      var statusDetails = string.Join(", ", partIssues.Select(i => i.Description));

      c.Parameters.SetParameter("BOM Status", status, BomParameterSource.Calculated);
			c.Parameters.SetParameter("BOM Status Details", statusDetails, BomParameterSource.Calculated);
    }

    return schema;
  }

}
