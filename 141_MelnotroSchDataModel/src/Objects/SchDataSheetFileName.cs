/*
 * Attaches a sheet file name text to its owning sheet symbol when the text has no owner yet,
 * replacing whatever file name the symbol held.
 */
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataSheetFileName : SchDataComplexText, ISchDataSheetFileName
    {
        public SchDataSheetFileName(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {

        }

        public override void UpdateOwner(ISchDataObjectList argList)
        {
            if (GetOwnerContainer() == null)
            {
                if (GetOwnerFromList(argList) is ISchDataSheetSymbol symbol)
                {
                    // The symbol's previous file name, if any, has its handle destroyed before
                    // this text takes its place.
                    symbol.GetSheetFileName()?.DestroyHandle();
                    symbol.SetSheetFileName(this);
                    symbol.SetOwnerContainerForFieldObjects();
                }
            }
        }
    }
}
