using Melnotro.AD9;
using Melnotro.Designer.Mechatronic.Contracts;
using ICmIdx;
using Mechatronic.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// Board layer data contract.
    /// </summary>
    [DataContract]
    class BoardLayerDataContract
    {
        /// <summary>
        /// Copper thickness.
        /// For layers with unspecified measurement units use <see cref="Thickness"/>.
        /// </summary>
        [DataMember]
        public int CopperThickness { get; private set; }

        /// <summary>
        /// Dielectric thickness.
        /// For layers with unspecified measurement units use <see cref="Thickness"/>.
        /// </summary>
        [DataMember]
        public int DielectricThickness { get; private set; }

        /// <summary>
        /// The facade category for the layer.
        /// </summary>
        [DataMember]
        public BoardLayerCategory LayerCategory { get; private set; }

        /// <summary>
        /// Layer component placement.
        /// </summary>
        [DataMember]
        public BoardLayerComponentPlacement LayerComponentPlacement { get; private set; }

        /// <summary>
        /// Layer dielectric type.
        /// </summary>
        [DataMember]
        public BoardLayerDielectricType LayerDielectricType { get; private set; }

        /// <summary>
        /// Whether this is signal or plane layer.
        /// </summary>
        [DataMember]
        public BoardLayerPhysicalCategory LayerPhysicalCategory { get; private set; }

        /// <summary>
        /// The layer position (some inner layers will have undefined positions)
        /// </summary>
        [DataMember]
        public BoardLayerPosition LayerPosition { get; private set; }

        /// <summary>
        /// Layer type.
        /// </summary>
        [DataMember]
        public BoardLayerType LayerType { get; private set; }

        /// <summary>
        /// Name of the layer, example: "Top Layer".
        /// </summary>
        [DataMember]
        public string Name { get; private set; }

        /// <summary>
        /// Unique platform layer ID, see values at pcbsys.h and LayerConverterFactory class.
        /// </summary>
        [DataMember]
        public int PlatformLayerID { get; private set; }

        /// <summary>
        /// Common thickness, for mixed layers that do not specify thickness in either measurement unit.
        /// For backwards compatibility thickness is specified in the layer by default.
        /// </summary>
        [DataMember]
        public int Thickness { get; private set; }

        /// <summary>
        /// Create board layer datacontract from board layer.
        /// </summary>
        /// <param name="value">Board layer.</param>
        public BoardLayerDataContract(BoardLayer value)
        {
            // CopperThickness and DielectricThickness are not copied here and keep their default
            // of 0. Only Thickness round-trips.
            Name = value.Name;
            LayerType = value.LayerType;
            Thickness = value.Thickness;
            LayerPosition = value.LayerPosition;
            PlatformLayerID = value.PlatformLayerID;
            LayerCategory = value.LayerCategory;
            LayerPhysicalCategory = value.LayerPhysicalCategory;
            LayerComponentPlacement = value.LayerComponentPlacement;
            LayerDielectricType = value.LayerDielectricType;
        }

        /// <summary>
        /// Convert board layer datacontract into an object that can be consumed by mechatronic converters.
        /// </summary>
        /// <returns>Returns copy of itself.</returns>
        public BoardLayer ToBoardLayer()
        {
            return new BoardLayer()
            {
                Name = Name,
                LayerType = LayerType,
                Thickness = Thickness,
                LayerPosition = LayerPosition,
                PlatformLayerID = PlatformLayerID,
                LayerCategory = LayerCategory,
                LayerPhysicalCategory = LayerPhysicalCategory,
                LayerComponentPlacement = LayerComponentPlacement,
                LayerDielectricType = LayerDielectricType,
            };
        }
    }

    /// <summary>
    /// Board copper layer data contract.
    /// </summary>
    [DataContract]
    class BoardCopperLayerDataContract
    {
        /// <summary>
        /// Name of the copper layer, example: "Top Layer".
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Unique platform layer ID, see values at pcbsys.h and LayerConverterFactory class.
        /// </summary>
        [DataMember]
        public int PlatformLayerID { get; set; }

        /// <summary>
        /// Common thickness, for mixed layers that do not specify thickness in either measurement unit.
        /// For backwards compatibility thickness is specified in the layer by default.
        /// </summary>
        [DataMember]
        public int Thickness { get; set; }

        /// <summary>
        /// Whether copper regions need to be dilated in final destination by the amount that layer is thick using Minkowski-sum operator with circle with diameter of layer thickness.
        /// </summary>
        [DataMember]
        public bool IsPadAndViaBarrelsSpecialLayer { get; set; }

        /// <summary>
        /// May be null. The conversion methods below pass null on instead of an empty list.
        /// </summary>
        [DataMember]
        public List<Board3dBodyModelDataContract> ModelData { get; set; }

        /// <summary>
        /// Copper as polygons encoded in outline format ("(x1, y1), (x2, y2), ...") and separated by comma.
        /// </summary>
        [DataMember]
        public string CopperRegions { get; set; }

        /// <summary>
        /// Convert board copper layer datacontract into an object that can be consumed by mechatronic converters.
        /// </summary>
        /// <returns>Returns copy of itself.</returns>
        public BoardCopperLayer ToBoardCopperLayer()
        {
            // When ModelData is null, null models are passed to the constructor.
            return new BoardCopperLayer(Name,
                PlatformLayerID,
                Thickness,
                CopperRegions,
                ModelData?.Select(x => x.ToBoard3dBodyModelData()))
            {
                IsPadAndViaBarrelsSpecialLayer = IsPadAndViaBarrelsSpecialLayer
            };
        }

        /// <summary>
        /// Create board copper layer datacontract from board copper layer.
        /// </summary>
        /// <param name="value">Board copper layer.</param>
        public BoardCopperLayerDataContract(BoardCopperLayer value)
        {
            Name = value.Name;
            Thickness = value.Thickness;
            IsPadAndViaBarrelsSpecialLayer = value.IsPadAndViaBarrelsSpecialLayer;
            CopperRegions = value.CopperRegions;
            // A null Models value stays null and is not turned into an empty list.
            ModelData = value.Models?.Select(x => new Board3dBodyModelDataContract(x)).ToList();
            PlatformLayerID = value.PlatformLayerID;
        }
    }

    [DataContract]
    class TupleDataContract<T1, T2>
    {
        [DataMember]
        public T1 Item1 { get; set; }

        [DataMember]
        public T2 Item2 { get; set; }

        public TupleDataContract()
        { }

        public TupleDataContract(Tuple<T1, T2> tuple)
        {
            Item1 = tuple.Item1;
            Item2 = tuple.Item2;
        }

        public Tuple<T1, T2> ToTuple()
        {
            return new Tuple<T1, T2>(Item1, Item2);
        }
    }
}
