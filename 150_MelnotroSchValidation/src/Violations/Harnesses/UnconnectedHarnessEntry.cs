/*
 * Reports a harness entry that is not connected. The entry's descriptor is computed once in the
 * constructor and reused for the message and the sort key. The entry is the only affected object
 * and also gives the schematic path.
 */
using System.Collections.Generic;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Harnesses
{
  public class UnconnectedHarnessEntry : SchViolation
  {
    private readonly string descriptor;
    private readonly HarnessEntry harnessEntry;

    public UnconnectedHarnessEntry(HarnessEntry harnessEntry) : base(TErrorKind.ERRR_HARNESS_ENTRY_UNCONNECTED)
    {
      this.harnessEntry = harnessEntry;
      descriptor = ObjectsDescriptorsUtils.GetHarnessEntryDescriptor(harnessEntry);
    }

    public override IEnumerable<ICoreObject> AffectedObjects
    {
      get { yield return this.harnessEntry; }
    }

    /// <summary>
    /// The location is appended so that entries with the same descriptor still get different sort
    /// keys.
    /// </summary>
    protected override string OrderByValue => this.descriptor + this.harnessEntry.Location.ToString();

    public override string Description() => "Unconnected " + descriptor;

    public override string DocumentPath()
    {
      return this.harnessEntry.GetSchematicFilePath();
    }
  }
}
