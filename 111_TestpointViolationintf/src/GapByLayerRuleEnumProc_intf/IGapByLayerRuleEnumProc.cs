/*
 * Declares a COM callback, bound through IUnknown only, that receives a rule and a layer key.
 */
using System.Runtime.InteropServices;
using Rule_Abstract_intf;
using RT_PCB;

namespace GapByLayerRuleEnumProc_intf;

[ComVisible(true)]
[Guid("f73a1203-b70b-465f-b4b4-01168f814566")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IGapByLayerRuleEnumProc
{
    /// <summary>
    /// Both arguments are input-only; the rule is marshalled as a COM interface pointer.
    /// </summary>
    void Invoke([MarshalAs(UnmanagedType.Interface), In] IRuleImplementation argRule, [In] TGapByLayerInfoKey argLayerInfo);
}
