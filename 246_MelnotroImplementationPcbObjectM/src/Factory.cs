/*
 * Public entry point that hides the internal implementation classes. Each method builds a new
 * instance and returns it through its interface type, except CreateParameterList, which returns
 * the concrete class. Nothing is cached or shared between calls, so every call yields a distinct
 * object. CreateLayer is the only method that chooses a type from its input, and
 * CreateGeometryConverter the only one that takes a dependency.
 */
using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Interfaces;
using Melnotro.Implementation.PcbObjectModel.Geometry;
using Melnotro.Implementation.PcbObjectModel.Layers;
using Melnotro.Implementation.PcbObjectModel.Lists;
using Melnotro.Implementation.PcbObjectModel.Primitives;
using Melnotro.Implementation.PcbObjectModel.Serialization;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;


namespace Melnotro.Implementation.PcbObjectModel;

    /// <summary>
    /// Factory for the components
    /// </summary>
    public static class Factory
    {
        #region Serialization
        /// <summary>
        /// Returns a new serializer on each call; no instance is reused between callers.
        /// </summary>
        public static ICMP_PCBObjectsSerializer CreatePCBObjectsSerializer()
        {
            return new PCBObjectsSerializer();
        }
        #endregion

        #region Document
        /// <summary>
        /// The returned document already holds a board with id 0 and an attached layer stack, so
        /// callers need not create a board themselves.
        /// </summary>
        public static ICMP_PCBDocument CreatePCBDocument()
        {
            return new CMP_PCBDocument();
        }
        #endregion

        #region Layers
        public static ICMP_Layer CreateLayer(TCMP_LayerKind layerKind)
        {
            // Each supported layer kind maps to one concrete class; for example
            // TCMP_LayerKind.Prepreg yields a new CMP_PrepregLayer. A new enum member needs its
            // own case here, or it falls to the default branch.
            switch (layerKind)
            {
                case TCMP_LayerKind.Mechanical:
                    return new CMP_MechanicalLayer();
                case TCMP_LayerKind.Conductive:
                    return new CMP_ConductiveLayer();
                case TCMP_LayerKind.Dielectric:
                    return new CMP_DielectricLayer();
                case TCMP_LayerKind.InnerDielectric:
                    return new CMP_InnerDielectricLayer();
                case TCMP_LayerKind.Core:
                    return new CMP_CoreLayer();
                case TCMP_LayerKind.Prepreg:
                    return new CMP_PrepregLayer();
                case TCMP_LayerKind.Cover:
                    return new CMP_CoverLayer();
                case TCMP_LayerKind.SolderMask:
                    return new CMP_SolderMaskLayer();
                case TCMP_LayerKind.PasteMask:
                    return new CMP_PasteMaskLayer();
                case TCMP_LayerKind.SilkScreen:
                    return new CMP_SilkScreenLayer();
                case TCMP_LayerKind.Air:
                    return new CMP_AirLayer();

                // Any kind without a case, including a numeric value outside the enum, throws
                // ArgumentException naming the kind rather than returning null.
                default:
                    throw new ArgumentException($"Not supported layer kind \"{layerKind}\"");
            }
        }
        public static ICMP_SubStack CreateSubStack()
        {
            return new CMP_SubStack();
        }
        #endregion

        #region Geometry
        public static ICMP_StackGeometry CreateStackGeometry()
        {
            return new CMP_StackGeometry();
        }
        public static ICMP_PolygonGeometry CreatePolygonGeometry()
        {
            return new CMP_PolygonGeometry();
        }
        public static ICMP_CurvedPolygonGeometry CreateCurvedPolygonGeometry()
        {
            return new CMP_CurvedPolygonGeometry();
        }
        public static ICMP_ContourGeometry CreateContourGeometry()
        {
            return new CMP_ContourGeometry();
        }
        public static ICMP_CurvedContourGeometry CreateCurvedContourGeometry()
        {
            return new CMP_CurvedContourGeometry();
        }
        public static ICMP_RoundedRectGeometry CreateRoundedRectGeometry()
        {
            return new CMP_RoundedRectGeometry();
        }
        public static ICMP_RectGeometry CreateRectGeometry()
        {
            return new CMP_RectGeometry();
        }
        public static ICMP_CircleGeometry CreateCircleGeometry()
        {
            return new CMP_CircleGeometry();
        }
        public static ICMP_ArcGeometry CreateArcGeometry()
        {
            return new CMP_ArcGeometry();
        }
        public static ICMP_SegmentGeometry CreateSegmentGeometry()
        {
            return new CMP_SegmentGeometry();
        }

        #endregion

        #region Primitives
        public static ICMP_Track CreateTrack()
        {
            return new CMP_Track();
        }
        public static ICMP_Arc CreateArc()
        {
            return new CMP_Arc();
        }
        public static ICMP_Fill CreateFill()
        {
            return new CMP_Fill();
        }
        public static ICMP_Region CreateRegion()
        {
            return new CMP_Region();
        }
        public static ICMP_PolygonPour CreatePolygonPour()
        {
            return new CMP_PolygonPour();
        }
        public static ICMP_Via CreateVia()
        {
            return new CMP_Via();
        }

        public static ICMP_Pad CreatePad()
        {
            return new CMP_Pad();
        }

        public static ICMP_Text CreateText()
        {
            return new CMP_Text();
        }
        public static ICMP_Component CreateComponent()
        {
            return new CMP_Component();
        }
        #endregion
        /// <summary>
        /// Nets created here get their id from GlobalId.GetNext() through the parameterless base
        /// constructor, unlike the board inside a new document, which is built with id 0.
        /// </summary>
        public static ICMP_Net CreateNet()
        {
            return new CMP_Net();
        }
    /// <summary>
    /// The client goes to the converter's constructor, so each call yields a new converter bound to
    /// the client passed in.
    /// </summary>
    public static ICMP_PCBGeometryConverter CreateGeometryConverter(IClient client)
    {
        return new GeometryConverter(client);
    }

        #region Lists
        public static ICMP_SegmentGeometryList CreateSegmentGeometryList()
        {
            return new CMP_SegmentGeometryList();
        }

        /// <summary>
        /// Unlike the other creators this returns the concrete CMP_ParameterList type, so callers
        /// can reach its class members directly.
        /// </summary>
        public static CMP_ParameterList CreateParameterList()
        {
            return new CMP_ParameterList();
        }

        public static ICMP_PointList CreatePointList()
        {
            return new CMP_PointList();
        }
        /// <summary>
        /// This list is separate from the Primitives list a board creates for itself; filling it
        /// does not change any board.
        /// </summary>
        public static ICMP_PrimitiveList CreatePrimitiveList()
        {
            return new CMP_PrimitiveList();
        }
        /// <summary>
        /// Like the primitive list, this is independent of the Nets list that each board creates at
        /// construction.
        /// </summary>
        public static ICMP_NetList CreateNetList()
        {
            return new CMP_NetList();
        }
        #endregion
    }
