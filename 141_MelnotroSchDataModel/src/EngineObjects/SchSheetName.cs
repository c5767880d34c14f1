/*
 * Wraps a sheet name (designator) data object as complex text owned by a sheet symbol. When it is
 * created without a data object, it gets the "Designator" placeholder text and is placed relative
 * to its sheet symbol. Visibility can be set through the "isHidden" parameter.
 */
#region

using Melnotro.Edp.Classes;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Compare;
using Melnotro.Sch.DataModel.EngineObjects.Implementations;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Views;
using SCHInterfaces;
using static Rt_Schematic.Consts;
using Basic;
using Melnotro.Edp.Classes.StringParameters;

#endregion

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchSheetName : SchComplexText, ISheetName, ISch_SheetName
    {
        protected SchSheetName(SchDataSheetName dataObject)
            : base(dataObject)
        {
        }

        public static SchSheetName Create(SchDataSheetName dataObject)
        {
            SchSheetName sheetName = new SchSheetName(dataObject);
            sheetName.Init();
            return sheetName;
        }
        
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataSheetName);
        }
        
        #region Implementations / Overridings
        public override TObjectId GetState_ObjectId() => TObjectId.eSheetName;

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            if (!byDataObject)
            {
                SetState_Text("Designator");

                // Only applies when the owner is a sheet symbol; otherwise the text stays where
                // the base defaults put it.
                if (Container as ISchSheetSymbol is ISchSheetSymbol sheetSymbol)
                {
                    sheetSymbol.SetOwnerContainerForFieldObjects();
                    var location = sheetSymbol.GetState_Location();
                    // The name is placed above the symbol's location by the unit-dependent offset
                    // taken from the cDefaultSheetFileNamePosition table, whereas the file name is
                    // placed exactly at that location.
                    location.Y += cDefaultSheetFileNamePosition[unit];
                    MoveToXY(location.X, location.Y);
                }
            }
        }

        protected override bool SetFromParameters(System.Collections.Generic.Dictionary<string, string> parameters)
        {
            bool changed = base.SetFromParameters(parameters);

            // Applies "isHidden" through the setter and reads it back through the getter, and this
            // is ORed into the base class's change flag.
            changed |= parameters.Process("isHidden", SetState_IsHidden, GetState_IsHidden);

            return changed;
        }
    
        #endregion
    }
}
