namespace Melnotro.Importers.Expedition
{
    public static partial class MEPadstack
    {
        public partial class TMELayerPad
        {
            /// <summary>
            /// The board pad shape, sizes and corner radius (board units) that stand for this
            /// layer's pad, as the padstack log tells: round, square and octagon pads take their one
            /// dimension both ways; finger pads become obround or oboctagon pads (finger kinds where
            /// the host option allows), chamfered rectangles rounded rectangles; thermal shapes are
            /// left out (no shape), a round donut only where the host takes donut pads. A custom pad
            /// is sized from its outline around the origin (see ComputeCustomPadSize).
            /// </summary>
            public void GetADPadShapeParams(RT_PCB.TCoordPoint location, ref RT_PCB.TShape shape, ref int sizeX, ref int sizeY, ref int cornerRadius, ref RT_PCB.TShapeSubKind subKind)
            {
                shape = RT_PCB.TShape.eNoShape;
                sizeX = 0;
                sizeY = 0;
                cornerRadius = 0;
                subKind = RT_PCB.TShapeSubKind.eNoKind;
                int dim0 = TranslateUtils.MECoordToAD(fDim0), dim1 = TranslateUtils.MECoordToAD(fDim1);
                switch (FShape)
                {
                    case MELibUtils.TMEPadShape.eMEPadShapeRound:
                        SetShape(RT_PCB.TShape.eRounded, dim0, dim0, ref shape, ref sizeX, ref sizeY);
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeSquare:
                        SetShape(RT_PCB.TShape.eRectangular, dim0, dim0, ref shape, ref sizeX, ref sizeY);
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeOctagon:
                        SetShape(RT_PCB.TShape.eOctagonal, dim0, dim0, ref shape, ref sizeX, ref sizeY);
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeObround:
                        SetShape(RT_PCB.TShape.eRounded, dim0, dim1, ref shape, ref sizeX, ref sizeY);
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeRectangle:
                        SetShape(RT_PCB.TShape.eRectangular, dim0, dim1, ref shape, ref sizeX, ref sizeY);
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeOboctagon:
                        SetShape(RT_PCB.TShape.eOctagonal, dim0, dim1, ref shape, ref sizeX, ref sizeY);
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundFinger:
                    case MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger:
                        subKind = TranslateUtils.DoFingerPad(FShape);
                        SetShape(subKind != RT_PCB.TShapeSubKind.eNoKind ? TranslateUtils.DoCustomShape()
                                 : FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundFinger ? RT_PCB.TShape.eRounded : RT_PCB.TShape.eOctagonal,
                                 dim0, dim1, ref shape, ref sizeX, ref sizeY);
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundRect:
                    case MELibUtils.TMEPadShape.eMEPadShapeChamferRect:
                        SetShape(RT_PCB.TShape.eRoundedRectangular, dim0, dim1, ref shape, ref sizeX, ref sizeY);
                        cornerRadius = TranslateUtils.MECoordToAD(fDim2);
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundDonut:
                        subKind = TranslateUtils.DoDonutPad(FShape);
                        if (subKind != RT_PCB.TShapeSubKind.eNoKind)
                            SetShape(TranslateUtils.DoCustomShape(), dim0, dim0, ref shape, ref sizeX, ref sizeY);
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeCustom:
                        int size = TranslateUtils.MECoordToAD(ComputeCustomPadSize(location));
                        SetShape(RT_PCB.TShape.eCustomShape, size, size, ref shape, ref sizeX, ref sizeY);
                        break;
                }
            }

            /// <summary>
            /// As above, a custom pad sized around the padstack's origin.
            /// </summary>
            public void GetADPadShapeParams(ref RT_PCB.TShape shape, ref int sizeX, ref int sizeY, ref int cornerRadius, ref RT_PCB.TShapeSubKind subKind)
            {
                GetADPadShapeParams(default(RT_PCB.TCoordPoint), ref shape, ref sizeX, ref sizeY, ref cornerRadius, ref subKind);
            }

            private static void SetShape(RT_PCB.TShape value, int x, int y, ref RT_PCB.TShape shape, ref int sizeX, ref int sizeY)
            {
                shape = value;
                sizeX = x;
                sizeY = y;
            }
        }

        public partial class TMEPadstackTechnology
        {
            /// <summary>
            /// The board pad parameters of this technology's pad on the layer; no shape where the
            /// layer has no pad.
            /// </summary>
            public void GetADPadShapeParams(MELibUtils.TMEPadLayer layer, ref RT_PCB.TShape shape, ref int sizeX, ref int sizeY, ref int cornerRadius, ref RT_PCB.TShapeSubKind subKind)
            {
                TMELayerPad pad = fPads[layer - MELibUtils.TMEPadLayer.eMEPadTopLayer];
                if (pad == null)
                {
                    shape = RT_PCB.TShape.eNoShape;
                    sizeX = 0;
                    sizeY = 0;
                    cornerRadius = 0;
                    subKind = RT_PCB.TShapeSubKind.eNoKind;
                    return;
                }
                pad.GetADPadShapeParams(ref shape, ref sizeX, ref sizeY, ref cornerRadius, ref subKind);
            }
        }

        public partial class TMEPadstack
        {
            /// <summary>
            /// The board pad parameters of the current technology's pad on the layer.
            /// </summary>
            public void GetADPadShapeParams(MELibUtils.TMEPadLayer layer, ref RT_PCB.TShape shape, ref int sizeX, ref int sizeY, ref int cornerRadius, ref RT_PCB.TShapeSubKind subKind)
            {
                fCurrentTech.GetADPadShapeParams(layer, ref shape, ref sizeX, ref sizeY, ref cornerRadius, ref subKind);
            }
        }
    }
}
