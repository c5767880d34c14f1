/*
 * COM-visible mesh containers: a MeshObject holds a list of MeshItems, and each MeshItem owns a
 * name, a layer name and three lists of colors, vertices and triangles. Every list wraps a generic
 * List, so Get and Delete throw ArgumentOutOfRangeException for an index outside 0 to GetCount() -
 * 1. The getters hand out the same list instances, so callers fill a mesh by calling Add on them.
 * The GetAsString methods flatten the contents to comma-separated text.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace PDNAnalyzer.DataModel
{
    #region PCB_MeshColorList

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so callers reach this
    /// type only through the interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class MeshColorList : RT_PCB.IPCB_MeshColorList
    {
        private List<uint> items = new List<uint>();

        public void Add(uint argValue)
        {
            this.items.Add(argValue);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public void Delete(int argIndex)
        {
            // Removing an entry shifts every later entry down one index.
            this.items.RemoveAt(argIndex);
        }

        public uint Get(int argIndex)
        {
            return this.items[argIndex];
        }

        public int GetCount()
        {
            return this.items.Count;
        }

        /// <summary>
        /// Joins values with commas and no spaces, so 255, 0 and 16 give "255,0,16". An empty list
        /// gives an empty string.
        /// </summary>
        public string GetAsString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < this.items.Count; ++i)
            {
                if (i > 0)
                {
                    builder.Append(',');
                }
                builder.Append(this.items[i]);
            }
            return builder.ToString();
        }
    }
    #endregion

    #region PCB_MeshVertexList

    [ClassInterface(ClassInterfaceType.None)]
    public class MeshVertexList : RT_PCB.IPCB_MeshVertexList
    {
        private List<RT_PCB.TMeshVertex> items = new List<RT_PCB.TMeshVertex>();

        public void Add(RT_PCB.TMeshVertex argValue)
        {
            this.items.Add(argValue);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public void Delete(int argIndex)
        {
            this.items.RemoveAt(argIndex);
        }

        public int GetCount()
        {
            return this.items.Count;
        }

        public RT_PCB.TMeshVertex Get(int argIndex)
        {
            return this.items[argIndex];
        }

        public string GetAsString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < this.items.Count; ++i)
            {
                if (i > 0)
                {
                    builder.Append(',');
                }

                // Each vertex adds its three coordinates, rounded to at most one decimal.
                // Invariant culture keeps the decimal point a dot, so (1.24, 2, 3.06) becomes
                // "1.2,2,3.1". A reader must split the result into triples.
                builder.Append($"{this.items[i].x.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture)},{this.items[i].y.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture)},{this.items[i].z.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture)}");
            }
            return builder.ToString();
        }
    }
    #endregion

    #region PCB_MeshTriangleList

    [ClassInterface(ClassInterfaceType.None)]
    public class MeshTriangleList : RT_PCB.IPCB_MeshTriangleList
    {
        private List<RT_PCB.TMeshTriangle> items = new List<RT_PCB.TMeshTriangle>();

        public void Add(RT_PCB.TMeshTriangle argValue)
        {
            this.items.Add(argValue);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public void Delete(int argIndex)
        {
            this.items.RemoveAt(argIndex);
        }

        public int GetCount()
        {
            return this.items.Count;
        }

        public RT_PCB.TMeshTriangle Get(int argIndex)
        {
            return this.items[argIndex];
        }

        public string GetAsString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < this.items.Count; ++i)
            {
                if (i > 0)
                {
                    builder.Append(',');
                }

                // Each triangle adds its three Ind values, so the text is a flat sequence that is
                // read in groups of three.
                builder.Append($"{this.items[i].Ind1},{this.items[i].Ind2},{this.items[i].Ind3}");
            }
            return builder.ToString();
        }
    }
    #endregion

    #region PCB_MeshItemList

    [ClassInterface(ClassInterfaceType.None)]
    public class MeshItemList : RT_PCB.IPCB_MeshItemList
    {
        private List<RT_PCB.IPCB_MeshItem> items = new List<RT_PCB.IPCB_MeshItem>();

        public void Add(RT_PCB.IPCB_MeshItem argValue)
        {
            this.items.Add(argValue);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public void Delete(int argIndex)
        {
            this.items.RemoveAt(argIndex);
        }

        public int GetCount()
        {
            return this.items.Count;
        }

        public RT_PCB.IPCB_MeshItem Get(int argIndex)
        {
            return this.items[argIndex];
        }
    }
    #endregion

    #region PCB_MeshItem

    [ClassInterface(ClassInterfaceType.None)]
    public class MeshItem : RT_PCB.IPCB_MeshItem
    {
        /// <summary>
        /// These lists are created with the item and never replaced, so the lists returned below
        /// stay valid for the item's lifetime.
        /// </summary>
        private RT_PCB.IPCB_MeshColorList colorList = new MeshColorList();
        private RT_PCB.IPCB_MeshVertexList vertexList = new MeshVertexList();
        private RT_PCB.IPCB_MeshTriangleList triangleList = new MeshTriangleList();
        /// <summary>
        /// Null until SetName or SetLayerName is called.
        /// </summary>
        private string name;
        private string layerName;

        public string GetName()
        {
            return this.name;
        }

        public void SetName(string argValue)
        {
            this.name = argValue;
        }

        public string GetLayerName()
        {
            return this.layerName;
        }

        public void SetLayerName(string argValue)
        {
            this.layerName = argValue;
        }

        public RT_PCB.IPCB_MeshColorList GetColorList()
        {
            return this.colorList;
        }

        public RT_PCB.IPCB_MeshVertexList GetVertexList()
        {
            return this.vertexList;
        }

        public RT_PCB.IPCB_MeshTriangleList GetTriangleList()
        {
            return this.triangleList;
        }
    }
    #endregion

    #region PCB_MeshObject

    [ClassInterface(ClassInterfaceType.None)]
    public class MeshObject : RT_PCB.IPCB_MeshObject
    {
        /// <summary>
        /// Starts empty, and items are added through the list that GetMeshItems returns.
        /// </summary>
        private RT_PCB.IPCB_MeshItemList meshItemList = new MeshItemList();

        public RT_PCB.IPCB_MeshItemList GetMeshItems()
        {
            return this.meshItemList;
        }
    }
    #endregion
}
