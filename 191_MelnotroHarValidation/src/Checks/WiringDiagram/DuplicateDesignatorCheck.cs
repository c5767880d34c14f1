/*
 * Collects named wiring-diagram elements by designator or wire name during the visits, then in
 * Finish reports every name shared by two or more elements. Names are grouped ignoring case and
 * across all visited documents. A group made only of multipart components, only of cables or only
 * of splices is let through, but a group mixing kinds is reported. Parts of multipart components
 * and segments of compound wires are left out.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Har.Validation.Violations.WiringDiagram;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class DuplicateDesignatorCheck : HarnessWiringDiagramViolationCheck
{
    /// <summary>
    /// Elements sharing one name, each stored with its owning document path.
    /// </summary>
    private class DesignatorInfo
    {
        private List<CoreCanvasObject> objects = [];
        private List<string> documentPaths = [];

        public IReadOnlyCollection<CoreCanvasObject> Objects => objects.AsReadOnly();

        /// <summary>
        /// The alphabetically first path, so the reported document does not depend on the order of
        /// visits.
        /// </summary>
        public string? DocumentPath => documentPaths
                                           .OrderBy(p => p)
                                           .FirstOrDefault();

        public int Count => objects.Count;

        public void Add(CoreCanvasObject element, string documentPath)
        {
            objects.Add(element);
            documentPaths.Add(documentPath);
        }
    }

    /// <summary>
    /// Keys compare ignoring case, so "J1" and "j1" fall into the same group.
    /// </summary>
    private readonly Dictionary<string, DesignatorInfo> elementsWithDesignator =
        new Dictionary<string, DesignatorInfo>(StringComparer.OrdinalIgnoreCase);

    private static readonly List<TObjectId> KindsAllowingDuplicates =
    [
        TObjectId.eHarnessMultipartComponent,
        TObjectId.eHarnessCable,
        TObjectId.eHarnessSplice
    ];

    public DuplicateDesignatorCheck()
        : base(TErrorKind.DuplicateComponentDesignator)
    {
    }

    private void RegisterElement(string designator, CoreCanvasObject element) =>
        elementsWithDesignator.GetOrCreate(designator).Add(element, element.GetOwnerDocumentFilePath());

    public override void Visit(HarnessMultipartComponent multipartComponent) =>
        RegisterElement(multipartComponent.Designator, multipartComponent);

    public override void Visit(HarnessComponent component)
    {
        // A part of a multipart component is skipped; the multipart component is registered under
        // its own designator instead.
        if (Project.MultipartComponentCollector.GetMultipartComponentId(component.Id, out _))
        {
            return;
        }

        RegisterElement(component.Designator, component);
    }

    public override void Visit(HarnessWire wire)
    {
        // Segments of a compound wire are skipped; the compound wire is registered by its Name
        // instead.
        if (Project.PartialWiresCollector.IsWirePartOfCompoundWire(wire.Id))
        {
            return;
        }

        RegisterElement(wire.Name, wire);
    }

    public override void Visit(HarnessCompoundWire compoundWire)
    {
        RegisterElement(compoundWire.Name, compoundWire);
    }

    public override void Visit(HarnessSplice splice) => RegisterElement(splice.Designator, splice);

    public override void Visit(HarnessInlineSplice inlineSplice) =>
        RegisterElement(inlineSplice.Designator, inlineSplice);

    /// <summary>
    /// Logical signals, wire labels and wire breaks join no name group.
    /// </summary>
    public override void Visit(HarnessLogicalSignal logicalSignal) { }

    public override void Visit(HarnessWireLabel wireLabel)
    {
    }

    public override void Visit(HarnessShield shield) => RegisterElement(shield.Designator, shield);

    public override void Visit(HarnessShieldWithConnection shieldWithConnection) =>
        RegisterElement(shieldWithConnection.Designator, shieldWithConnection);

    public override void Visit(HarnessTwist twist) => RegisterElement(twist.Designator, twist);

    public override void Visit(HarnessNoConnect noConnect) =>
        RegisterElement(noConnect.Designator, noConnect);

    public override void Visit(HarnessCable cable) => RegisterElement(cable.Designator, cable);

    public override void Visit(HarnessWireBreak wireBreak)
    {
    }

    public override void Finish()
    {
        foreach (var designatorNameGroup in elementsWithDesignator)
        {
            string current = designatorNameGroup.Key;
            var info = designatorNameGroup.Value;
            if (info.Count <= 1)
            {
                continue;
            }

            // Example: two cables named W1 give the single kind eHarnessCable, which is allowed,
            // so the group is skipped; a cable and a splice both named W1 give two kinds and are
            // reported, although each kind alone would be allowed.
            var distinctTypes = info.Objects.Select(o => o.ObjectId).Distinct().ToList();
            bool typeDuplicated = distinctTypes.Count > 1;
            bool hasAllowDuplicates = KindsAllowingDuplicates.Contains(distinctTypes.FirstOrDefault());

            if (!typeDuplicated && hasAllowDuplicates)
            {
                continue;
            }

            // Reports the lowest actual designator spelling in alpha-numeric order, and falls back
            // to the group key when no member is an IDesignatorOwner.
            string name = info.Objects.OfType<IDesignatorOwner>().Select(o => o.Designator)
                .OrderBy(d => d, AlphaNumericComparatorFast.Instance).FirstOrDefault() ?? current;
            AddViolation(new DuplicateDesignator(name, info.Objects, info.DocumentPath));
        }
    }
}
