using System.Runtime.InteropServices;
using RT_MBA.DataModel;
using RT_MBA.Types;

namespace CSharpPlugin;

/// <summary>
/// A component of a part as the data model hands it out (PartDesignData.GetComponents): its
/// parameters, its PCB data and its footprint. Written from its callers.
/// </summary>
public class MBA2ComponentDataModel : MBACoreObjectDataModel, IMBA_ComponentDataModel
{
    private IMBA_ComponentPCBParamsDataModel pcbParams;
    private IMBA_FootprintDataModel footprint;

    public override TMBAObjectKind GetObjectKind() => TMBAObjectKind.okComponent;

    [return: MarshalAs(UnmanagedType.Interface)]
    public IMBA_ComponentPCBParamsDataModel GetPCBParams() => pcbParams;

    [return: MarshalAs(UnmanagedType.Interface)]
    public IMBA_FootprintDataModel GetFootprint() => footprint;

    public void SetPCBParams(IMBA_ComponentPCBParamsDataModel value) => pcbParams = value;

    public void SetFootprint(IMBA_FootprintDataModel value) => footprint = value;
}
