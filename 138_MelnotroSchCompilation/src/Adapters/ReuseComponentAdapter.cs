/*
 * Wraps a ComponentAdapter as a member of a reuse block, together with a snippet component unique
 * id that is stored separately from the component's own unique id. Descriptors delegate to the
 * wrapped component, and the long form is prefixed with "Reuse ". Ordering follows
 * PartAdapter.Compare on the wrapped components.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class ReuseComponentAdapter : BaseAdapter, IReuseComponent
{
	private readonly ComponentAdapter component;
	/// <summary>
	/// Returned unchanged by DM_SnippetComponentUniqueID. Reuse block maps key on the component's
	/// DM_UniqueId, not on this value.
	/// </summary>
	private readonly string snippetComponentUniqueId;

    private readonly DocumentFlattenedAdapter ownerDocument;

	internal override IDMObjectType ObjectType() => IDMObjectType.eReuseComponent;

    public ReuseComponentAdapter(Layer3Id id, ComponentAdapter component, string snippetComponentUniqueId, DocumentFlattenedAdapter ownerDocument) : base(id)
    {
        this.component = component;
        this.snippetComponentUniqueId = snippetComponentUniqueId;

        this.ownerDocument = ownerDocument;
    }

    /// <summary>
    /// Compares only the wrapped components, so two reuse adapters around equally ordered
    /// components compare as 0.
    /// </summary>
    public static int Compare(ReuseComponentAdapter reuseComponent1, ReuseComponentAdapter reuseComponent2) => PartAdapter.Compare(reuseComponent1.component, reuseComponent2.component);

    #region IReuseComponent implementation

    public override string DM_LongDescriptorString() => "Reuse " + component.DM_LongDescriptorString();
    public override string DM_ShortDescriptorString() => component.DM_ShortDescriptorString();

    public override IDocument DM_OwnerDocument() => ownerDocument;
	public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdReuseComponent;
	public IComponent DM_Component() => component;
	public string DM_SnippetComponentUniqueID() => snippetComponentUniqueId;

    #endregion IReuseComponent implementation
}
