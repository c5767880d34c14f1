/*
 * Exposes a harness document through the design-model document interface by handing out typed
 * adapter lists for its parts, signals, nets, splices, cables, layout items and notes. The lists
 * are assigned through their setters, and every indexed accessor and count over them reads the
 * list only while IsCompiled is true, returning null or 0 otherwise. Many interface members with
 * no harness counterpart answer with fixed values such as 0, null, false or an empty string.
 * Loading checks the schematic server by full path and, if needed, opens the path through the
 * workspace. The image index is resolved lazily and cached.
 */
using Melnotro.Dxp.Classes.ClientService.CommandLineArguments;
using Melnotro.Har.Core.Business.CrossSheetConnector;
using Melnotro.Har.Core.Data;
using Melnotro.Har.Core.DataModel.FSM;
using Melnotro.Har.Core.Exceptions;
using Melnotro.Har.Core.Interfaces;
using Melnotro.Har.Core.Services;
using Melnotro.Har.Core.UDM.Adapters.HarnessSource;
using Melnotro.Har.Core.UDM.Adapters.Pins;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.Materializing;
using Melnotro.Har.Core.UDM.SignalChoice;
using Melnotro.Har.Core.Utils.Extensions;
using Melnotro.Har.Core.Utils.Log;
using Melnotro.Har.Core.Utils.Run;
using Melnotro.Har.LayoutDrawing.Utils;
using Melnotro.Har.WiringDiagram.Models;
using Melnotro.Sch.Base.DataModel.Designators;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Localization;
using Melnotro.Sch.Base.Text;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.FastAlphaNumSorted;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Compilation.NS;
using Melnotro.Sch.Layer2Base.Constants;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Logging;
using DMObjectInteraction.Interfaces;
using Rt_ConstraintManagerAPI;
using RT_MelnotroInterfaces;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_PropertiesDataModel;
using RT_SchConstraintsManager;
using RT_UDMInterfaces;
using RT_Workspace;
using IDocument = RT_Workspace.IDocument;
using IPart = RT_Workspace.IPart;

namespace Melnotro.Har.Core.UDM.Adapters;

public abstract partial class DocumentAdapterBase : DMObjectAdapter, IDDMHarnessDocument
{
    /// <summary>
    /// Created once per adapter instance, so DM_ObjectRevisionId returns the same string for the
    /// lifetime of this object but a different one for every new adapter.
    /// </summary>
    private readonly   Guid                  revisionId = Guid.NewGuid();
    public             IProjectAdapter       ProjectAdapter { get; }
    /// <summary>
    /// Cached result of DM_ImageIndex; 0 means not yet resolved, and 62 is handled the same way and
    /// triggers resolution again.
    /// </summary>
    private            int                   ImageIndex { get; set; }
    /// <summary>
    /// Gate for all collection accessors below; each list it guards must be assigned before this is
    /// set to true, because the accessors use the lists without null checks.
    /// </summary>
    protected          bool                  IsCompiled { get; set; }
    private            long                  DateModified { get; set; }
    
    public IReadOnlyList<PartAdapter> PartAdapters { get; set; }
    /// <summary>
    /// Defaults to an empty array, so DM_AdditionalPartCount returns 0 after compilation even when
    /// this list is never assigned; the other lists have no default.
    /// </summary>
    public IReadOnlyList<IPart>       AdditionalPartAdapters { get; set; } = Array.Empty<IPart>();
    public IReadOnlyList<SignalAdapterBase>      SignalsAdapters { get; set; }
    public IReadOnlyList<NetLineAdapter>               NetWireAdapters { get; set; }
    protected  IReadOnlyList<NetLineSegmentAdapter>    NetWireSegmentAdapters { get; set; }
    public IReadOnlyList<SpliceAdapter>          SpliceAdapters { get; set; }
    public IReadOnlyList<InlineSpliceAdapter>    InlineSpliceAdapters { get; set; }
    public IReadOnlyList<NoConnectAdapter>       NoConnectsAdapters { get; set; }
    protected  IReadOnlyList<CableAdapter>             CableAdapters { get; set; }
    protected  IReadOnlyList<ConnectionPointAdapter>   ConnectionPointAdapters { get; set; }
    protected  IReadOnlyList<LayoutLabelAdapter>       LayoutLabelAdapters { get; set; }
    protected  IReadOnlyList<LayoutCoveringAdapter>    LayoutCoveringAdapters { get; set; }
    protected  IReadOnlyList<ShieldAdapter>            ShieldAdapters { get; set; }
    protected  IReadOnlyList<TwistAdapter>             TwistAdapters { get; set; }
    protected  IReadOnlyList<TextFrameAdapter>         TextFrameAdapters { get; set; }
    protected  IReadOnlyList<NoteAdapter>              NoteAdapters { get; set; }
    protected  IReadOnlyList<HarnessDefinitionAdapter> HarnessDefinitionAdapters { get; set; }

    /// <summary>
    /// The project adapter is kept for DM_Project, which reaches the original project through it.
    /// </summary>
    protected DocumentAdapterBase(Guid id, Layer2Id layer2Id, IProjectAdapter projectAdapter)
        : base(id, layer2Id)
    {
        ProjectAdapter =  projectAdapter;
    }

    public abstract string DM_FullPath();

    public abstract string DM_DocumentKind();

    public abstract IComponent DM_Components(int index);

    public abstract bool DM_Compile();

    public abstract bool DM_ScrapCompile(bool forceCompile);

    public abstract string DM_DocumentID();

    /// <summary>
    /// Resolves in up to two steps and caches the result: a cached value other than 0 or 62 is
    /// returned directly; otherwise the base implementation is asked, and only if it yields 62 is
    /// the index looked up by document kind. For example, a first call where the base returns 62
    /// and the helper returns 14 stores 14, and later calls return 14 at once. If the helper itself
    /// returns 62, every call repeats both lookups.
    /// </summary>
    public override int DM_ImageIndex()
    {
        if (ImageIndex != 0 && ImageIndex != 62)
        {
            return ImageIndex;
        }

        ImageIndex = base.DM_ImageIndex();

        if (ImageIndex != 62)
        {
            return ImageIndex;
        }

        // The helper is resolved from the IoC container on each call that reaches this point;
        // nothing about it is cached.
        IDMObjectHelper dmObjectHelper = IoCProvider.Resolve<IHarnessChangesWatcher>().GetDMObjectHelper();

        ImageIndex = dmObjectHelper.GetImageIndexFromDocumentKind(DM_DocumentKind(), false);

        return ImageIndex;
    }

    public override string DM_LongDescriptorString()
    {
        // DM_PhysicalInstanceName always returns an empty string here, so the descriptor is built
        // from an empty instance name and the file name.
        return ObjectsDescriptorsUtils.GetDocumentDescriptor(DM_PhysicalInstanceName(), DM_FileName());
    }

    public override IDocument DM_OwnerDocument()
    {
        // A document is its own owner, which ends any walk up the owner chain at this object.
        return this;
    }

    /// <summary>
    /// The file name is derived from the abstract DM_FullPath, so subclasses control it only
    /// through the full path.
    /// </summary>
    public string DM_FileName()
    {
        return PathHelper.GetFileName(DM_FullPath());
    }

    public bool DM_DocumentIsLoaded()
    {
        using ComWrapperExt<Rt_Schematic.ISch_Document> serverDoc = new (SCH.GlobalVars.SchServer?.GetSchDocumentByPath(DM_FullPath()), SCH.GlobalVars.SchServer, true);

        return serverDoc.Value != null;
    }

    /// <summary>
    /// Returns true without side effects if the document is already loaded, false if no workspace
    /// is registered, and otherwise opens the full path through the workspace and reports whether
    /// the document is loaded afterwards.
    /// </summary>
    public bool DM_LoadDocument()
    {
        if (DM_DocumentIsLoaded())
        {
            return true;
        }

        IWorkspace workspace = IoCProvider.ResolveOptional<IWorkspace>();

        if (workspace == null)
        {
            return false;
        }

        // The project returned by DM_OpenProject is wrapped only so that it is disposed; the
        // result comes from checking the loaded state again.
        using (new ComWrapperExt<IProject>(workspace.DM_OpenProject(DM_FullPath(), false), workspace, false))
        {
            return DM_DocumentIsLoaded();
        }
    }

    public IDocument DM_LogicalDocument()
    {
        return null;
    }

    public IProject DM_Project()
    {
        // Returns null when no project adapter was supplied; OrigProjectProvider itself is not
        // null-checked.
        return ProjectAdapter?.OrigProjectProvider.OriginalProject;
    }

    public bool DM_IsPhysicalDocument()
    {
        return false;
    }

    public string DM_PhysicalInstanceName()
    {
        return string.Empty;
    }

    public string DM_PhysicalRoomName()
    {
        return string.Empty;
    }

    public int DM_CurrentInstanceNumber()
    {
        return 0;
    }

    public IDocument DM_ChildDocuments(int index)
    {
        return null;
    }

    public INetItem DM_Ports(int index)
    {
        return null;
    }

    /// <summary>
    /// The index is not range-checked here, so an out-of-range index throws from the list; callers
    /// that loop from 0 to DM_PartCount() - 1 get no iterations before compilation because the
    /// count is then 0.
    /// </summary>
    public IPart DM_Parts(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return PartAdapters[index];
    }

    public ISheetSymbol DM_SheetSymbols(int index)
    {
        return null;
    }

    public INet DM_Nets(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        // Nets come from the net wire adapters, while harness nets come from the signal adapters
        // in DM_HarnessNets.
        return NetWireAdapters[index];
    }

    public ITextFrame DM_TextFrames(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return TextFrameAdapters[index];
    }

    public abstract int DM_ComponentCount();

    public int DM_ChildDocumentCount()
    {
        return 0;
    }

    public int DM_ChildDocumentCountIgnoreScope()
    {
        return 0;
    }

    public int DM_PortCount()
    {
        return 0;
    }

    public int DM_CrossSheetConnectorCount()
    {
        return 0;
    }

    public int DM_PartCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return PartAdapters.Count;
    }

    public int DM_SheetSymbolCount()
    {
        return 0;
    }

    public int DM_NetCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return NetWireAdapters.Count;
    }

    public int DM_TextFrameCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return TextFrameAdapters.Count;
    }

    public int DM_RuleCount()
    {
        return 0;
    }

    public int DM_ChannelClassCount()
    {
        return 0;
    }

    public int DM_ComponentClassCount()
    {
        return 0;
    }

    /// <inheritdoc />
    public int DM_NetClassCount()
    {
        return 0;
    }

    /// <inheritdoc />
    public int DM_ClassClusterCount()
    {
        return 0;
    }

    /// <inheritdoc />
    public int DM_DifferentialPairCount()
    {
        return 0;
    }

    /// <inheritdoc />
    public int DM_RoomCount()
    {
        return 0;
    }

    /// <inheritdoc />
    public int DM_VHDLEntityCount()
    {
        return 0;
    }

    /// <inheritdoc />
    public int DM_ConstraintManagerDatasCount()
    {
        return 0;
    }

    /// <summary>
    /// Does nothing here; subclasses that track modification time override it.
    /// </summary>
    public virtual void DM_UpdateDateModified()
    {
    }

    public INet DM_HarnessNets(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        // Returns a signal adapter as an INet, so harness nets and ordinary nets are separate
        // lists with separate counts.
        return SignalsAdapters[index];
    }

    public int DM_HarnessNetCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return SignalsAdapters.Count;
    }

    /// <summary>
    /// Default sheet width, which subclasses may override; DM_SheetSizey supplies the matching
    /// default height of 760.
    /// </summary>
    public virtual int DM_SheetSizeX()
    {
        return 1150;
    }

    public virtual int DM_SheetSizey()
    {
        return 760;
    }

    /// <inheritdoc />
    public virtual void DM_DocumentLoaded()
    {
    }

    /// <inheritdoc />
    public IServerDocument DM_ServerDocument()
    {
        // Looks up the server document by full path on every call, so the result follows whatever
        // the client has open at that moment.
        return DXP.GlobalVars.Client.GetDocumentByPath(DM_FullPath());
    }

    /// <inheritdoc />
    public int DM_DifferentialPairClassCount()
    {
        return 0;
    }

    /// <inheritdoc />
    public string DM_GetState_DocDisplayName(bool argUseServerDoc2)
    {
        // The argument is ignored and the display name is always the file name.
        return DM_FileName();
    }

    /// <inheritdoc />
    public string DM_ObjectRevisionId()
    {
        return revisionId.ToString();
    }

    /// <inheritdoc />
    public INote DM_Notes(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return NoteAdapters[index];
    }

    /// <inheritdoc />
    public int DM_NoteCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return NoteAdapters.Count;
    }

    /// <inheritdoc />
    public bool DM_IsVirtualDocument()
    {
        return false;
    }

    /// <inheritdoc />
    public int DM_SpliceCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return SpliceAdapters.Count;
    }

    /// <inheritdoc />
    public ISplice DM_Splices(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return SpliceAdapters[index];
    }

    /// <inheritdoc />
    public int DM_InlineSpliceCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return InlineSpliceAdapters.Count;
    }

    /// <inheritdoc />
    public IInlineSplice DM_InlineSplices(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return InlineSpliceAdapters[index];
    }

    /// <inheritdoc />
    public int DM_NoConnectCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return NoConnectsAdapters.Count;
    }

    /// <inheritdoc />
    public INoConnect DM_NoConnects(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return NoConnectsAdapters[index];
    }

    /// <inheritdoc />
    public int DM_CableCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return CableAdapters.Count;
    }

    /// <inheritdoc />
    public ICable DM_Cables(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return CableAdapters[index];
    }

    /// <inheritdoc />
    public int DM_ConnectionPointCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return ConnectionPointAdapters.Count;
    }

    /// <inheritdoc />
    public IConnectionPoint DM_ConnectionPoints(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return ConnectionPointAdapters[index];
    }

    /// <inheritdoc />
    public int DM_LayoutLabelCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return LayoutLabelAdapters.Count;
    }

    /// <inheritdoc />
    public ILayoutLabel DM_LayoutLabels(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return LayoutLabelAdapters[index];
    }

    /// <inheritdoc />
    public int DM_LayoutCoveringCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return LayoutCoveringAdapters.Count;
    }

    /// <inheritdoc />
    public ILayoutCovering DM_LayoutCoverings(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return LayoutCoveringAdapters[index];
    }

    /// <inheritdoc />
    public int DM_ShieldCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return ShieldAdapters.Count;
    }

    /// <inheritdoc />
    public IShield DM_Shields(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return ShieldAdapters[index];
    }

    /// <inheritdoc />
    public int DM_TwistCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        return TwistAdapters.Count;
    }

    /// <inheritdoc />
    public ITwist DM_Twists(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return TwistAdapters[index];
    }

    /// <inheritdoc />
    public int DM_AdditionalPartCount()
    {
        if (!IsCompiled)
        {
            return 0;
        }

        // Unlike the other collections this list has a default value, so after compilation it
        // yields 0 even if never assigned.
        return AdditionalPartAdapters.Count;
    }

    /// <inheritdoc />
    public IPart DM_AdditionalParts(int index)
    {
        if (!IsCompiled)
        {
            return null;
        }

        return AdditionalPartAdapters[index];
    }


    /// <inheritdoc />
    protected override int Compare(DMObjectAdapter obj)
    {
        // Any object that is not a document compares as greater (returns 1); two documents are
        // ordered only by their DM_DocumentKind strings, so documents of the same kind compare as
        // equal whatever their paths.
        if (obj is not DocumentAdapterBase documentAdapterBase)
        {
            return 1;
        }

        return AlphaNumericComparatorFast.CompareStr(DM_DocumentKind(), documentAdapterBase.DM_DocumentKind());
    }

    /// <inheritdoc />
    protected override string GetDesignator()
    {
        // Documents carry no designator, so an empty string is used wherever the base class needs
        // one.
        return string.Empty;
    }

    /// <inheritdoc />
    protected override Point GetLocation()
    {
        // Documents have no position on a sheet, so the base class receives Point.Empty.
        return Point.Empty;
    }

    /// <inheritdoc />
    IDXPProject IDXPDocument.DM_Project()
    {
        // The as cast returns null when the project from DM_Project does not implement
        // IDXPProject, and also when DM_Project itself returns null.
        return DM_Project() as IDXPProject;
    }
}
