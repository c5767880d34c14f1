/*
 * Marks a result child as synthetic and adds a forced mesh color and an extra Z offset.
 * GetEmptyClone copies only identifying fields from another child, so geometry and result values
 * are not copied.
 */
using Newtonsoft.Json;

namespace PDNAnalyzer.Data
{
    public class JsonResultChildSynthetic : JsonResultChild
    {
        public static JsonResultChildSynthetic GetEmptyClone(JsonResultChild cloneFrom)
        {
            JsonResultChildSynthetic child = new JsonResultChildSynthetic();


            child.Frequency = cloneFrom.Frequency;
            child.Layer = cloneFrom.Layer;
            child.LayerObject = cloneFrom.LayerObject;
            child.Name = cloneFrom.Name;
            child.Net = cloneFrom.Net;
            child.NetObject = cloneFrom.NetObject;
            child.Title = cloneFrom.Title;
            child.Units = cloneFrom.Units;
            child.Direction = cloneFrom.Direction;
            // With 1, JsonMesh lowers overlay Z by a quarter of MinimumInterlayerDistance.
            child.AdditionalZOffset = 1d;

            return child;
        }

        [JsonProperty("ForcedColor")]
        public uint ForcedColor { get; set; }

        public double AdditionalZOffset { get; set; }

        public override bool IsSynthetic()
        {
            return true;
        }
    }
}
