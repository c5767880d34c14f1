/*
 * Serializes a functional block. Alongside the Id and parameters handled by the base record, it
 * copies the designator, title and source strings unchanged in both directions.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1
{
    [LogicalItemTypeSerialization("FunctionalBlock")]
    internal class FunctionalBlockData : ParametrizedObjectData
    {
        public string Designator { get; set; }

        public string Title { get; set; }

        public string Source { get; set; }

        internal static FunctionalBlockData FromObject(FunctionalBlock obj)
        {
            var data = new FunctionalBlockData();
            data.GetDataFromObject(obj);
            return data;
        }

        internal FunctionalBlock ToObject()
        {
            // The Id goes to the constructor; the remaining fields are then copied on by
            // SetDataToObject.
            var obj = new FunctionalBlock(Id);
            SetDataToObject(obj);
            return obj;
        }

        protected void GetDataFromObject(FunctionalBlock obj)
        {
            // Copies the Id and parameters before the block's own strings.
            base.GetDataFromObject(obj);
            Designator = obj.Designator;
            Title = obj.Title;
            Source = obj.Source;
        }

        protected void SetDataToObject(FunctionalBlock obj)
        {
            base.SetDataToObject(obj);
            obj.Designator = Designator;
            obj.Title = Title;
            obj.Source = Source;
        }
    }
}
