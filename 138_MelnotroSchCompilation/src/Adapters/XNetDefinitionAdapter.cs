/*
 * Presents one xNet, built from an XNetInfo, as an electronics system design net implementation
 * inside a flattened document. Its names, its assigned interface and its signal come straight from
 * the XNetInfo. The nets it spans are copied and sorted once at construction.
 * GetAssignableInterfaces checks the project's interfaces against the schematics the xNet lives
 * in.
 */
using Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class XNetDefinitionAdapter : BaseAdapter, IElectronicsSystemDesignNetImplementation, IElectronicsSystemDesignNetImplementationOwner
{
    public XNetInfo XNet { get; }

    public DocumentFlattenedAdapter OwnerDocumentAdapter { get; }

    public IReadOnlyList<NetAdapter> NetAdapters { get; }

    public XNetDefinitionAdapter(XNetInfo xNet, DocumentFlattenedAdapter ownerDocumentAdapter,
        IEnumerable<NetAdapter> netAdapters) : base(xNet.Id)
    {
        XNet = xNet;
        OwnerDocumentAdapter = ownerDocumentAdapter;

        // Copies the incoming nets before sorting them, so the caller's sequence is left
        // untouched. NetAdapters keeps the order set by Comparisons.NetAdapterComparison.
        var sortedNets = new List<NetAdapter>(netAdapters);
        sortedNets.Sort(Comparisons.NetAdapterComparison);
        NetAdapters = sortedNets;
    }

    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.exNet;
    }

    public override string DM_LongDescriptorString() => XNet.FullNameInfo.FullName;

    public override IDocument DM_OwnerDocument()
    {
        return OwnerDocumentAdapter;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdxNet;
    }

    public string DM_DisplayName() => "xNet " + XNet.FullNameInfo.FullName;

    public string DM_AssignedInterfaceName() => XNet.EsdInterfaceName;

    public string DM_AssignedNetName() => XNet.EsdSignalName;

    /// <summary>
    /// Yields an interface only when each of its functions has at least one implementing schematic
    /// path that equals one of XNet.SchematicsFilePaths, ignoring case. A function with no
    /// implementing paths disqualifies the whole interface. An interface with no functions is
    /// yielded. The iteration is lazy, so each enumeration reads the project's interfaces again.
    /// </summary>
    public IEnumerable<IDMInterface> GetAssignableInterfaces()
    {
        foreach (var esdInterface in OwnerDocumentAdapter.Project.GetInterfaceAdapters())
        {
            bool interfaceAssignable = true;
            foreach(var esdFunction in esdInterface.FunctionAdapters)
            {
                if (esdFunction.FunctionInfo.ImplementingSchematicsFilePaths.IsEmpty())
                {
                    interfaceAssignable = false;
                    break;
                }

                bool functionAssignable = false;
                foreach(var implementingSchematicFilePath in esdFunction.FunctionInfo.ImplementingSchematicsFilePaths)
                {
                    if (XNet.SchematicsFilePaths.Any(schematicFilePath => schematicFilePath.EqualsIgnoreCase(implementingSchematicFilePath)))
                    {
                        functionAssignable = true;
                        break;
                    }
                }

                if (functionAssignable == false)
                {
                    interfaceAssignable = false;
                    break;
                }
            }

            if (interfaceAssignable)
            {
                yield return esdInterface;
            }
        }
    }

    /// <summary>
    /// Prefers the first net that carries a wire handle with an assigned interface. Otherwise it
    /// falls back to the first net, and it returns null when NetAdapters is empty.
    /// </summary>
    public string InterfacedWireSchHandle() => NetAdapters.FirstOrDefault(netAdapter => netAdapter.WireSchHandleWithAssignedInterface != null)?.InterfacedWireSchHandle()
        ?? NetAdapters.FirstOrDefault()?.InterfacedWireSchHandle();

    public string NetName() => XNet.FullNameInfo.FullName;
}
