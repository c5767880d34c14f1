/*
 * Holds board geometry as protobuf-net contracts: four part classes, and BoardGeometryItem, which
 * groups lists of each part kind under a net UID, a layer UID and a region ID. The ProtoMember
 * numbers fix each field's place in the serialized data, so changing or reusing a number makes
 * earlier data read back wrongly. An item's part lists start as null. AddItem creates a list when
 * it first adds to it, and IsEmpty treats a null list the same as an empty one. RemoveItems takes
 * away the parts that another item holds, matching them by reference.
 */
using System.Collections.Generic;

using CSharpPlugin.PCBLoad.Board;
using ProtoBuf;

namespace CSharpPlugin.PCBLoad.Board.Items
{
    /// <summary>
    /// заливка
    /// </summary>
    [ProtoContract]
    public class BoardGeometryItemPartUni
    {
        [ProtoMember(1)]
        public float ArgPosX
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public float ArgPosY
        {
            get;
            set;
        }

        /// <summary>
        /// ArgDirX and ArgDirY act as a direction vector when region lookup builds the corners.
        /// Half of ArgSizeX minus twice ArgRadius runs along it, and half of the same for ArgSizeY
        /// runs across it. For example, ArgSizeX 10 and ArgRadius 2 place corners 3 units either
        /// side of the position.
        /// </summary>
        [ProtoMember(3)]
        public float ArgDirX
        {
            get;
            set;
        }

        [ProtoMember(4)]
        public float ArgDirY
        {
            get;
            set;
        }

        [ProtoMember(5)]
        public float ArgSizeX
        {
            get;
            set;
        }

        [ProtoMember(6)]
        public float ArgSizeY
        {
            get;
            set;
        }

        [ProtoMember(7)]
        public float ArgRadius
        {
            get;
            set;
        }

        [ProtoMember(8)]
        public int ArgLowZ
        {
            get;
            set;
        }

        [ProtoMember(9)]
        public int ArgHighZ
        {
            get;
            set;
        }
    }

    /// <summary>
    /// дуга
    /// </summary>
    [ProtoContract]
    public class BoardGeometryItemPartArc
    {
        /// <summary>
        /// Region lookup for an arc uses only ArgCenterX and ArgCenterY, cut to int; radius and
        /// angles are not tested.
        /// </summary>
        [ProtoMember(1)]
        public float ArgCenterX
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public float ArgCenterY
        {
            get;
            set;
        }

        [ProtoMember(3)]
        public float ArgngleStart
        {
            get;
            set;
        }

        [ProtoMember(4)]
        public float ArgngleEnd
        {
            get;
            set;
        }

        [ProtoMember(5)]
        public float ArgRadius
        {
            get;
            set;
        }

        [ProtoMember(6)]
        public float ArgWidth
        {
            get;
            set;
        }

        [ProtoMember(7)]
        public int ArgLowZ
        {
            get;
            set;
        }

        [ProtoMember(8)]
        public int ArgHighZ
        {
            get;
            set;
        }
    }

    /// <summary>
    /// заливка
    /// </summary>
    [ProtoContract]
    public class BoardGeometryItemPartPoly
    {
        /// <summary>
        /// Region lookup checks every vertex. Its centre lookup averages the vertices and gives -1
        /// when the list is empty.
        /// </summary>
        [ProtoMember(1)]
        public List<BoardGeometryPointF> Vertices
        {
            get;
            set;
        }

        /// <summary>
        /// RegionsHelper drops a clipped poly whose Indices is null or empty, so an empty list here
        /// marks a part with no area.
        /// </summary>
        [ProtoMember(2)]
        public List<int> Indices
        {
            get;
            set;
        }

        [ProtoMember(3)]
        public int IsCore
        {
            get;
            set;
        }

        [ProtoMember(4)]
        public int Outline
        {
            get;
            set;
        }

        [ProtoMember(5)]
        public int ArgLowZ
        {
            get;
            set;
        }

        [ProtoMember(6)]
        public int ArgHighZ
        {
            get;
            set;
        }

        public BoardGeometryItemPartPoly()
        {
            this.Vertices = new List<BoardGeometryPointF>();
            this.Indices = new List<int>();
        }
    }

    /// <summary>
    /// трек
    /// </summary>
    [ProtoContract]
    public class BoardGeometryItemPartTrack
    {
        [ProtoMember(1)]
        public BoardPoint PointFrom
        {
            get;
            set;
        }


        [ProtoMember(2)]
        public BoardPoint PointTo
        {
            get;
            set;
        }

        /// <summary>
        /// Region lookup uses half of Width as the radius around both end points, so the integer
        /// division in the float cast keeps odd widths exact.
        /// </summary>
        [ProtoMember(3)]
        public int Width
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Объекты одного типа слоя (пара) и одного цепи, содержат коллекции всех видов геометрических объектов.
    /// </summary>
    [ProtoContract]
    public class BoardGeometryItem
    {
        /// <summary>
        /// айди цепи является первичым ключом для интерфейса DrawingItems
        /// </summary>
        [ProtoMember(1)]
        public int InternalNetUID { get; set; }

        [ProtoMember(2)]
        public int InternalLayerUID { get; set; }

        /// <summary>
        /// Временое решение, используется для классов копира
        /// </summary>
        [ProtoMember(3)]
        public int RegionID { get; set; }
        
        [ProtoMember(4)]
        public List<BoardGeometryItemPartUni> Unis { get; set; }

        [ProtoMember(5)]
        public List<BoardGeometryItemPartArc> Arcs { get; set; }

        [ProtoMember(6)]
        public List<BoardGeometryItemPartPoly> Polis { get; set; }

        [ProtoMember(7)]
        public List<BoardGeometryItemPartTrack> Tracks { get; set; }

        /// <summary>
        /// The lists are set to null on purpose, so every reader of this item must check for null;
        /// only AddItem creates them.
        /// </summary>
        public BoardGeometryItem()
        {
            this.Unis = null;
            this.Arcs = null;
            this.Polis = null;
            this.Tracks = null;
        }

        /// <summary>
        /// Выдает истину если все наборы частей геометрического объекта пусты
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // A null list and an empty list count the same. For example, null Unis with zero Arcs,
            // Polis and Tracks gives true.
            if (Unis != null && Unis.Count > 0) return false;
            if (Arcs != null && Arcs.Count > 0) return false;
            if (Polis != null && Polis.Count > 0) return false;
            if (Tracks != null && Tracks.Count > 0) return false;

            return true;
        }

        /// <summary>
        /// Удаляет из этого объекта части, содержащиеся в переданном объекте
        /// </summary>
        /// <param name="removedItems"></param>
        public void RemoveItems(BoardGeometryItem removedItems)
        {
            // The parts classes do not override Equals, so List.Remove matches by reference and
            // removes only the first copy of each instance. An equal copy made elsewhere stays in
            // place. removedItems must not be null, and a null list on either side skips that
            // kind.
            if (this.Unis != null && removedItems.Unis != null)
            {
                foreach (BoardGeometryItemPartUni i in removedItems.Unis)
                {
                    this.Unis.Remove(i);
                }
            }

            if (this.Arcs != null && removedItems.Arcs != null)
            {
                foreach (BoardGeometryItemPartArc i in removedItems.Arcs)
                {
                    this.Arcs.Remove(i);
                }
            }

            if (this.Polis != null && removedItems.Polis != null)
            {
                foreach (BoardGeometryItemPartPoly i in removedItems.Polis)
                {
                    this.Polis.Remove(i);
                }
            }

            if (this.Tracks != null && removedItems.Tracks != null)
            {
                foreach (BoardGeometryItemPartTrack i in removedItems.Tracks)
                {
                    this.Tracks.Remove(i);
                }
            }

            return;
        }

        /// <summary>
        /// Добавляет к этому объекту объекты, переданные в качестве параметра additionalItem
        /// </summary>
        /// <param name="additionalItem"></param>
        public void AddItem(BoardGeometryItem additionalItem)
        {
            // AddRange copies references, not parts, so both items share the same part objects
            // afterwards, and a change to one part shows in both. additionalItem must not be null.
            if (additionalItem.Unis != null)
            {
                // The list is created only when the other item has one, so a kind that neither
                // side holds stays null.
                if (this.Unis == null)
                    this.Unis = new List<BoardGeometryItemPartUni>();
                this.Unis.AddRange(additionalItem.Unis);
            }

            if (additionalItem.Arcs != null)
            {
                if (this.Arcs == null)
                    this.Arcs = new List<BoardGeometryItemPartArc>();
                this.Arcs.AddRange(additionalItem.Arcs);
            }

            if (additionalItem.Polis != null)
            {
                if (this.Polis == null)
                    this.Polis = new List<BoardGeometryItemPartPoly>();
                this.Polis.AddRange(additionalItem.Polis);
            }

            if (additionalItem.Tracks != null)
            {
                if (this.Tracks == null)
                    this.Tracks = new List<BoardGeometryItemPartTrack>();
                this.Tracks.AddRange(additionalItem.Tracks);
            }

            return;
        }
    }
}
