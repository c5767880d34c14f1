/*
 * Violation for an orphaned wire: the wire data supplies the name in the description and the
 * document path, while the separate core object is the one listed as affected.
 */
namespace Melnotro.Har.Validation.Violations.LayoutDrawing;

public class OrphanedWire : HarnessViolation
{
    private readonly HarnessWireData harnessWireData;
    private readonly ICoreObject harnessWire;

    public OrphanedWire(HarnessWireData harnessWireData, ICoreObject harnessWire)
        : base(TErrorKind.HarnessOrphanedWire)
    {
        this.harnessWireData = harnessWireData;
        this.harnessWire = harnessWire;
    }

    public override string Description()
    {
        return string.Format(Resources.OrphanedWireDescription, harnessWireData.Name);
    }

    public override string DocumentPath()
    {
        return harnessWireData.GetOwnerDocumentFilePath();
    }

    /// <summary>
    /// Yields only the core object; the wire data itself is not listed.
    /// </summary>
    public override IEnumerable<ICoreObject> AffectedObjects
    {
        get
        {
            yield return harnessWire;
        }
    }
}
