using ALB = Basic;

namespace Melnotro.Importers.Expedition;

public static partial class MEPcbCellDefs
{
    public partial class TMEPcbCellDefs
    {
        /// <summary>
        /// How far the component's objects move so that its pins sit where the fixup list puts
        /// them: from the first of its pads that the list names to that pin's fixup location (no
        /// move when the list names none of them). The component is at the origin, unrotated.
        /// </summary>
        private static ALB.TPoint CalcFixupOffset(List<MEPcbCell.RPinFixup> plist, ref TFixupContext f)
        {
            ALB.TPoint offset = default;
            RT_PCB.IPCB_GroupIterator gi = f.aD_Comp.GroupIterator_Create();
            try
            {
                gi.AddFilter_ObjectSet(new RT_PCB.TObjectSet(RT_PCB.TObjectId.ePadObject));
                for (RT_PCB.IPCB_Primitive p = gi.FirstPCBObject(); p != null; p = gi.NextPCBObject())
                {
                    if (!(p is RT_PCB.IPCB_Pad pad))
                        continue;
                    foreach (MEPcbCell.RPinFixup fixup in plist)
                    {
                        if (DXP.StringUtils.SameText(fixup.PinName, pad.GetState_Name()))
                        {
                            offset.X = fixup.X - pad.GetState_XLocation();
                            offset.Y = fixup.Y - pad.GetState_YLocation();
                            return offset;
                        }
                    }
                }
            }
            finally
            {
                f.aD_Comp.GroupIterator_Destroy(ref gi);
            }
            return offset;
        }
    }
}
