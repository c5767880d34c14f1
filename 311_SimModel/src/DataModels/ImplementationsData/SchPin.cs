
/*
 * Captures a schematic pin's owner part id, designator and name. The constructor taking an
 * ISch_Pin also keeps that pin as SourcePin, while the one taking plain values leaves SourcePin
 * null.
 */
namespace SimModel.DataModels.ImplementationsData
{
    public class SchPin
    {
        public SchPin(Rt_Schematic.ISch_Pin pin)
        {
            OwnerPartId = pin.GetState_OwnerPartId();
            Designator = pin.GetState_Designator();
            Name = pin.GetState_Name();
            SourcePin = pin;
        }

        public SchPin(int ownerPartId, string designator, string name)
        {
            OwnerPartId = ownerPartId;
            Designator = designator;
            Name = name;
        }

        public int OwnerPartId { get; }
        public string Designator { get; }
        public string Name { get; }
        public Rt_Schematic.ISch_Pin? SourcePin { get; }
    }
}
