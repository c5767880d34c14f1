/*
 * Lets the interface side call a managed GapByLayerRuleEnumProc. Invoke converts the incoming rule
 * implementation to a Rule wrapper and passes the TGapByLayerInfoKey value to the delegate as
 * received.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class GapByLayerRuleEnumProcWrapper : GapByLayerRuleEnumProc_intf.IGapByLayerRuleEnumProc
    {
        private readonly GapByLayerRuleEnumProc callback;

        private GapByLayerRuleEnumProcWrapper(GapByLayerRuleEnumProc callback)
        {
            this.callback = callback;
        }

        public void Invoke([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argRule, [In] TGapByLayerInfoKey argLayerInfo)
        {
            // Only the rule is wrapped. The layer info key goes to the delegate exactly as it
            // arrived.
            callback(BaseWrapper.GetManagedWrapper<Rule>(argRule), argLayerInfo);
        }

        public static GapByLayerRuleEnumProcWrapper Create(GapByLayerRuleEnumProc callback)
        {
            // A null delegate gives a null wrapper. The private constructor means every instance
            // has a delegate.
            if (callback == null)
            {
                return null;
            }
            return new GapByLayerRuleEnumProcWrapper(callback);
        }
    }
}
