/*
 * Wraps a junction data object as a schematic engine object and passes size and locked state to
 * that data object. Its identifier and bounding rectangle are derived from its location. Objects
 * are built through Create, which calls Init after the constructor so default state is applied to
 * a fully built object, and CreateInstance goes through the same path. Parameter loading lets the
 * base class consume its parameters before Size and Locked.
 */
using Melnotro.Sch.DataModel.Objects;
using System.Collections.Generic;
using Rt_Schematic;
using rt_basic;
using Basic;
using Melnotro.Edp.Classes.StringParameters;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchJunction : SchGraphicalObject, ISch_Junction, SCHInterfaces.IJunction
    {
        private SchDataJunction DataObject { get; }

        protected SchJunction(SchDataJunction dataObject) : base(dataObject)
        {
            // With a null argument, this falls back to the base container's data object cast to
            // SchDataJunction, which stays null if that object is not a junction.
            DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataJunction;
        }

        public static SchJunction Create(SchDataJunction dataObject)
        {
            var junction = new SchJunction(dataObject);
            junction.Init();
            return junction;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataJunction);
        }

        protected override void Init()
        {
            base.Init();
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        public override TObjectId GetState_ObjectId() => TObjectId.eJunction;
        
        /// <summary>
        /// The non-short-circuit | runs every Process call even after one returns true, so all
        /// parameters are applied and the result is true if any was handled.
        /// </summary>
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The call to base class must be before any SCH specific property processing !
            return (base.SetFromParameters(parameters)) |
                   parameters.Process("Size", (int v) => DataObject.SetSize((TSize) v)) |
                   parameters.Process("Locked");
       }

        public override bool CanDragWires() => true;

        public override string GetState_IdentifierString()
        {
            TLocation Loc = GetState_Location();
            // Two junctions at the same location produce the same identifier, such as "100, 50".
            return $"{Loc.X}, {Loc.Y}";
        }
        
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            TLocation Loc = GetState_Location();
            // The TSize value is used as an index into the junction size array.
            var size = Rt_Schematic.Consts.cJunctionSizeArray[DataObject.GetSize()];
            var offset = 3;

            // Example: at (100, 50) with a size of 4 and an offset of 3, Left is 93, Right is 107,
            // Bottom is 43 and Top is 57.
            return new TCoordRect
            {
                Left = Loc.X - size - offset,
                Right = Loc.X + size + offset,
                Bottom = Loc.Y - size - offset,
                Top = Loc.Y + size + offset
            };
        }
        
        public void SetState_Size(TSize size) => DataObject.SetSize(size);
        public void SetState_Locked(bool locked) => DataObject.SetLocked(locked);
        
        public TSize GetState_Size() => DataObject.GetSize();
        public bool GetState_Locked() => DataObject.GetLocked();
    }
}
