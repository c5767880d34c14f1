/*
 * Represents a color legend as Newtonsoft-serialisable data: colors, a name, patch and vertex
 * index lists and text labels. The default constructor gives empty, non-null lists. The copy
 * constructor builds new lists, so edits to a copy's lists leave the source's lists alone.
 * Translate shifts vertex and text positions in place.
 */
namespace PDNAnalyzer.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class JsonColorLegend
    {
        [JsonProperty("Colors")]
        public IList<uint> Colors
        {
            get;
            set;
        }

        [JsonProperty("Name")]
        public string Name
        {
            get;
            set;
        }

        [JsonProperty("Patches")]
        public IList<IList<int>> Patches
        {
            get;
            set;
        }

        [JsonProperty("Texts")]
        public IList<JsonText> Texts
        {
            get;
            set;
        }

        [JsonProperty("Vertices")]
        public IList<IList<int>> Vertices
        {
            get;
            set;
        }

        public string ToJsonString()
        {
            string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            // Wraps the serialized object as the value of a name key, e.g. {"Name":"L",...}
            // becomes {"name" :{"Name":"L",...}}.
            return "{" + string.Format("\"name\" :{0}", jsonString) + "}";
        }

        public JsonColorLegend()
        {
            this.Name = "";
            this.Colors = new List<uint>();
            this.Patches = new List<IList<int>>();
            this.Texts = new List<JsonText>();
            this.Vertices = new List<IList<int>>();
        }

        /// <summary>
        /// Throws if copyFrom or any of its lists is null.
        /// </summary>
        public JsonColorLegend(JsonColorLegend copyFrom)
        {
            // Copy constructor
            this.Colors = new List<uint>(copyFrom.Colors.ToArray());        // deep copy
            this.Name = copyFrom.Name;                                      // string is immutable

            this.Patches = new List<IList<int>>(copyFrom.Patches.Count);    // deep copy of a list of list of int
            foreach(IList<int> copy in copyFrom.Patches)
            { 
                this.Patches.Add(new List<int>(copy.ToArray()));
            }
            

            this.Texts = new List<JsonText>(copyFrom.Texts.Count); // deep copy of a list of JsonText
            foreach (JsonText copy in copyFrom.Texts)
            {
                // Each label is copied through JsonText's own copy constructor, so the new list
                // holds new objects rather than the source's references.
                this.Texts.Add(new JsonText(copy));
            }

            this.Vertices = new List<IList<int>>(copyFrom.Vertices.Count);    // deep copy of a list of list of int
            foreach (IList<int> copy in copyFrom.Vertices)
            {
                this.Vertices.Add(new List<int>(copy.ToArray()));
            }
        }

        public void Translate(int dx, int dy, int dz)
        {
            // Each vertex list must hold at least three entries, read as x, y, z; a shorter one
            // throws midway, leaving earlier vertices already shifted. E.g. vertex [1,2,3] with
            // (10,0,-1) becomes [11,2,2].
            foreach (IList<int> vert in this.Vertices)
            {
                vert[0] += dx;
                vert[1] += dy;
                vert[2] += dz;
            }

            foreach (JsonText text in this.Texts)
            {
                text.X += dx;
                text.Y += dy;
                text.Z += dz;
            }
        }
    } /* End Class: JsonColorLegend */
}
