/*
 * Wraps one system function from a schematic as a data-model object, exposing its name,
 * implementation, hardware and software components and ports through the ISystemFunction
 * accessors. The main constructor takes all values once and copies the component and port
 * sequences into private lists, so later changes to the caller's collections are not seen here.
 * The owner document, its path and the source object are only stored and handed back by the DM_
 * and GetSourceObject overrides. IsInferred can be set only during initialization and is what
 * DM_IsInferredObject reports.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.SignalCreator.Model;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.System;

public class SystemFunctionAdapter : BaseAdapter, ISystemFunction, IDMObject
{
    public string Name { get; }
    public string ImplementationId { get; }
    public string ImplementationName { get; }
    /// <summary>
    /// Init-only; stays false unless set in an object initializer.
    /// </summary>
    public bool IsInferred { get; init; }

    private readonly List<SystemHardwareComponentAdapter> hardwareComponentsAdapters;
    private readonly List<SystemSoftwareComponentAdapter> softwareComponentsAdapters;
    private readonly List<SystemPortAdapter> portsAdapters;
    public IReadOnlyList<SystemHardwareComponentAdapter> HardwareComponentsAdapters => hardwareComponentsAdapters;
    public IReadOnlyList<SystemSoftwareComponentAdapter> SoftwareComponentsAdapters => softwareComponentsAdapters;
    public IReadOnlyList<SystemPortAdapter> PortsAdapters => portsAdapters;

    private readonly ISchDataObject sourceObject;
    private readonly IDocument ownerDocument;
    private readonly string ownerDocumentFilePath;

    public SystemFunctionAdapter(
        Layer3Id id,
        string name,
        string implementationId,
        string implementationName,
        IEnumerable<SystemHardwareComponentAdapter> hardwareComponentsAdapters,
        IEnumerable<SystemSoftwareComponentAdapter> softwareComponentsAdapters,
        IEnumerable<SystemPortAdapter> portsAdapters,
        ISchDataObject sourceObject,
        IDocument ownerDocument,
        string ownerDocumentFilePath)
        : base(id)
    {
        // Null name or implementation values become empty strings, so the DM_ accessors below
        // never return null for them.
        Name = name ?? string.Empty;
        ImplementationId = implementationId ?? string.Empty;
        ImplementationName = implementationName ?? string.Empty;
        // Each sequence is enumerated once here; this class never changes the resulting lists
        // afterwards.
        this.hardwareComponentsAdapters = new List<SystemHardwareComponentAdapter>(hardwareComponentsAdapters);
        this.softwareComponentsAdapters = new List<SystemSoftwareComponentAdapter>(softwareComponentsAdapters);
        this.portsAdapters = new List<SystemPortAdapter>(portsAdapters);
        this.sourceObject = sourceObject;
        this.ownerDocument = ownerDocument;
        this.ownerDocumentFilePath = ownerDocumentFilePath;
    }

    /// <summary>
    /// Only forwards id and objBase to the base constructor; this class's own properties and lists
    /// keep their default values.
    /// </summary>
    public SystemFunctionAdapter(Layer3Id id, BaseAdapter objBase) : base(id, objBase) { }

    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.eSystemFunction;
    }

    public override bool DM_IsInferredObject()
    {
        return IsInferred;
    }

    public override string DM_LongDescriptorString()
    {
        // For Name "Pump" the result is "Function Pump"; an empty name gives "Function ".
        var sb = new StringBuilder()
            .Append($"Function {DM_Name()}");

        return sb.ToString();
    }

    public override IDocument DM_OwnerDocument()
    {
        return ownerDocument;
    }

    public override string DM_OwnerDocumentName()
    {
        // The name is derived from the stored path rather than taken from ownerDocument.
        return Base.Utils.PathHelper.GetFileName(ownerDocumentFilePath);
    }

    public override string DM_OwnerDocumentFullPath()
    {
        return ownerDocumentFilePath;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdSystemFunction;
    }

    public override ISchDataObject GetSourceObject()
    {
        return sourceObject;
    }

    #region ISystemFunction
    public string DM_Name() => Name;
    public string DM_ImplementationId() => ImplementationId;
    public string DM_ImplementationName() => ImplementationName;
    public int DM_HardwareComponentsCount() => hardwareComponentsAdapters.Count;
    /// <summary>
    /// These indexers rely on List bounds checks: an index below zero or not less than the matching
    /// count throws ArgumentOutOfRangeException.
    /// </summary>
    public ISystemHardwareComponent DM_HardwareComponent(int index) => hardwareComponentsAdapters[index];
    public int DM_SoftwareComponentsCount() => softwareComponentsAdapters.Count;
    public ISystemSoftwareComponent DM_SoftwareComponent(int index) => softwareComponentsAdapters[index];
    public int DM_PortsCount() => portsAdapters.Count;
    public ISystemPort DM_Port(int index) => portsAdapters[index];
    #endregion
}
