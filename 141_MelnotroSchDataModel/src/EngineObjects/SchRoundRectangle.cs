/*
 * Adds corner radii to a rectangle and stores both radii on a SchDataRoundRectangle. The
 * accessors, hashing and parameter loading all go through that data object. Create builds and then
 * initializes an instance, and CreateInstance sends copies through Create.
 */
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using SCHInterfaces;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchRoundRectangle : SchRectangle, IRoundRectangle
    {
        private SchDataRoundRectangle DataObject { get; }

        protected SchRoundRectangle(SchDataRoundRectangle dataObject) : base(dataObject)
        {
            // With a null argument, the base data object is reused, cast to the round-rectangle
            // type, and the cast gives null for any other type.
            this.DataObject = dataObject ?? GetDataObject() as SchDataRoundRectangle;
        }

        public static SchRoundRectangle Create(SchDataRoundRectangle dataObject)
        {
            var result = new SchRoundRectangle(dataObject);
            result.Init();

            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataRoundRectangle);
        }
        
        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);
            // Uses the same keys that SetFromParameters reads, so hashed values can be loaded
            // back.
            this.AddFieldToHash(parameters, "CornerXRadius", this.DataObject.GetCornerXRadius());
            this.AddFieldToHash(parameters, "CornerYRadius", this.DataObject.GetCornerYRadius());
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eRoundRectangle;
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit | makes both radius keys get processed even when the base call
            // already returned true.
            return base.SetFromParameters(parameters) |
                   parameters.Process("CornerXRadius", this.DataObject.SetCornerXRadius) |
                   parameters.Process("CornerYRadius", this.DataObject.SetCornerYRadius);
        }

        public void SetState_CornerXRadius(int distance)
        {
            // Passes the value through with no range check on this side.
            this.DataObject.SetCornerXRadius(distance);
        }

        public void SetState_CornerYRadius(int distance)
        {
            this.DataObject.SetCornerYRadius(distance);
        }

        public int GetState_CornerXRadius()
        {
            return this.DataObject.GetCornerXRadius();
        }

        public int GetState_CornerYRadius()
        {
            return this.DataObject.GetCornerYRadius();
        }
    }
}
