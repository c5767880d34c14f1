/*
 * Rule adapter holding a rule's kind, two scope expressions, attribute string, description, name,
 * comment, unique id and net class names. It can be built directly, from a constraint, or as a
 * copy of another rule with a new id, new scopes and optionally new net classes. It also tracks
 * the directives that own it, without duplicates, and a flag for whether a logical document
 * defined it. Equality compares the stored text fields ignoring case, along with the net class
 * sequence. Hashing uses only the unique id. The width, via and related IRule queries return fixed
 * values.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class RuleAdapter : BaseAdapter, IRule, IEquatable<RuleAdapter>
{
    public bool IsSupportedByConstraintManager() => Melnotro.Sch.DataModel.Utils.RtSchematicExt.IsSupportedByConstraintManager(this);

    public IReadOnlyList<NetItemDirectiveAdapter> OwnerDirectives => ownerDirectives;
    /// <summary>
    /// Filled only through AddOwnerDirective and exposed read-only via OwnerDirectives.
    /// </summary>
    private readonly List<NetItemDirectiveAdapter> ownerDirectives = new List<NetItemDirectiveAdapter>();
    /// <summary>
    /// Starts true; only SetDefinedByLogicalDocument changes it.
    /// </summary>
    private bool definedByLogicalDocument = true;
    private readonly TRuleKind ruleKind;
    private readonly string scope1Expression;
    private readonly string scope2Expression;
    private readonly string attributes;
    private readonly string description;
    private readonly string ruleName;
    private readonly string comment;
    private readonly string uniqueId;

    private readonly IReadOnlyList<string> netClasses;
	private readonly IDocument ownerDocument;

    public RuleAdapter(Layer3Id id, TRuleKind ruleKind, string scope1Expression, string scope2Expression, string attributes, string description, string ruleName, string comment, string uniqueId, IDocument ownerDocument, IReadOnlyList<string> netClasses) : base(id)
    {
        this.ruleKind = ruleKind;
        this.scope1Expression = scope1Expression;
        this.scope2Expression = scope2Expression;
        this.attributes = attributes;
        this.description = description;
        this.ruleName = ruleName;
        this.comment = comment;
        this.uniqueId = uniqueId;
        this.ownerDocument = ownerDocument;
        this.netClasses = netClasses;
    }

    /// <summary>
    /// The constraint kind is cast through byte to TRuleKind. A non-empty scope replaces the
    /// constraint's Scope1Expression. Attributes are joined with "|", so ["A", "B"] becomes "A|B".
    /// The rule starts with no net classes.
    /// </summary>
    public static RuleAdapter FromConstraint(Melnotro.Sch.Core.Constraints.Interfaces.IConstraint constraint, string uniqueId, DocumentFlattenedAdapter ownerDocumentAdapter, string scope = "") =>
        new RuleAdapter(
            Layer3Id.Create(),
            (TRuleKind)(byte)constraint.Kind,
            string.IsNullOrEmpty(scope) ? constraint.Scope1Expression : scope,
            constraint.Scope2Expression,
            string.Join("|", constraint.Attributes),
            constraint.Description,
            constraint.Name,
            constraint.Comment,
            uniqueId,
            ownerDocumentAdapter,
            ListUtils.EmptyStringList);

    /// <summary>
    /// Copies kind, attributes, description, name, comment and owner document from the source.
    /// Owner directives and the defined-by-logical-document flag are not copied, so the copy starts
    /// with no directives and the flag true. A null netClasses reuses the source rule's list
    /// reference.
    /// </summary>
    public RuleAdapter(Layer3Id id, RuleAdapter ruleAdapter, string uniqueId, string scope1Expression, string scope2Expression, IReadOnlyList<string>? netClasses = null) : base(id)
    {
        ruleKind = ruleAdapter.ruleKind;
        attributes = ruleAdapter.attributes;
        description = ruleAdapter.description;
        ruleName = ruleAdapter.ruleName;
        comment = ruleAdapter.comment;
        ownerDocument = ruleAdapter.ownerDocument;

        this.uniqueId = uniqueId;
        this.scope1Expression = scope1Expression;
        this.scope2Expression = scope2Expression;
        this.netClasses = netClasses ?? ruleAdapter.netClasses;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||. With strict true and no net classes, any name matches.
    /// Otherwise the result is a case-insensitive membership test, so "POWER" matches a stored
    /// "Power". With strict false and no net classes, the result is false.
    /// </summary>
    public bool DoesBelongToNetClass(string netClassName, bool strict = false) =>
        strict && !netClasses.Any() ||
        netClasses.Any(netClass => netClass.Equals(netClassName, StringComparison.OrdinalIgnoreCase));

    public bool GetDefinedByLogicalDocument() => definedByLogicalDocument;
    public void SetDefinedByLogicalDocument(bool value) => definedByLogicalDocument = value;

    public void AddOwnerDirective(NetItemDirectiveAdapter ownerDirective)
    {
        // Duplicates are detected with the directive type's equality, so adding the same directive
        // twice keeps a single entry.
        if (!ownerDirectives.Contains(ownerDirective))
        {
            ownerDirectives.Add(ownerDirective);
        }
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eRule;

    #region Implementation of IEquatable<RuleAdapter>

    public override bool Equals(object? obj) => obj is RuleAdapter value && Equals(value);

    /// <summary>
    /// The Layer3Id, owner document, owner directives and defined-by-logical-document flag are not
    /// compared. Net classes must match in the same order, ignoring case.
    /// </summary>
    public bool Equals(RuleAdapter? other) => other != null &&
        ruleKind == other.ruleKind &&
        string.Equals(scope1Expression, other.scope1Expression, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(scope2Expression, other.scope2Expression, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(attributes, other.attributes, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(description, other.description, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(ruleName, other.ruleName, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(comment, other.comment, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(uniqueId, other.uniqueId, StringComparison.OrdinalIgnoreCase) &&
        netClasses.SequenceEqual(other.netClasses, StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Hashing only the unique id, ignoring case, stays consistent with Equals, because equal rules
    /// always have case-insensitively equal unique ids. A null id hashes as the empty string.
    /// </summary>
    public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(uniqueId ?? string.Empty);

    #endregion Implementation of IEquatable<RuleAdapter>

    /// <summary>
    /// After BaseAdapter.Compare ties, scope1 is compared with its arguments swapped, giving
    /// descending order, and scope2 breaks the remaining ties in ascending order. For example,
    /// scope1 "B" sorts before "A".
    /// </summary>
    public static int Compare(RuleAdapter rule1, RuleAdapter rule2)
    {
        int comparisonResult = BaseAdapter.Compare(rule1, rule2);
        if (comparisonResult != 0)
        {
            return comparisonResult;
        }

        comparisonResult = string.Compare(rule2.scope1Expression, rule1.scope1Expression, StringComparison.OrdinalIgnoreCase);
        if (comparisonResult != 0)
        {
            return comparisonResult;
        }

        return string.Compare(rule1.scope2Expression, rule2.scope2Expression, StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// The long descriptor is simply the rule's description text.
    /// </summary>
    public override string DM_LongDescriptorString() => DM_Description();

    #region IRule implementation

    public override IDocument DM_OwnerDocument() => ownerDocument;
	public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdRule;

	public int DM_RuleKind() => (int)ruleKind;

	public string DM_Scope1Expression() => scope1Expression;

	public string DM_Scope2Expression() => scope2Expression;

	/// <summary>
	/// These width, via, topology, priority and layer queries return constants and never read the
	/// stored rule data.
	/// </summary>
	public int DM_MaxWidth() => 0;

	public int DM_MinWidth() => 0;

	public int DM_PreferedWidth() => 0;

	public int DM_ViaHole() => 0;

	public int DM_ViaWidth() => 0;

	public int DM_MinViaHole() => 0;

	public int DM_MaxViaHole() => 0;

	public int DM_MinViaWidth() => 0;

	public int DM_MaxViaWidth() => 0;

	public int DM_ViaStyle() => 3;

	public int DM_Topology() => 0;

	public int DM_Priority() => 0;

	/// <summary>
	/// The layer index argument is ignored; every layer reports 0.
	/// </summary>
	public int DM_RoutingLayers(int argIndexLayer) => 0;

	public string DM_Attributes() => attributes;

    public string DM_Description() => description;

    public string DM_RuleName() => ruleName;

    public string DM_Comment() => comment;

    public string DM_UniqueId() => uniqueId;

	public bool DM_IsAdvanced() => false;

	#endregion IRule implementation
}
