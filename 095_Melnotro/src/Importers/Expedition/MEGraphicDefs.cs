/*
 * Builds a table of graphic objects from a layout reader's GfxType section, then fills in their
 * properties from further sections, and later imports them into a board or reports their minimum
 * coordinates. CreateGraphics must run first. It sizes the table, creates one object per type
 * record and stores it at that record's index. Each later section (GfxName, GfxLayer,
 * GfxAttributes, GfxGroup, GfxGeometry, GfxDisplayLineWidth) is matched to its object through the
 * same index. Records whose type gets no object leave a null slot, and every later step skips null
 * slots. ImportToAD and MinXY walk the table from index 1.
 */
namespace Melnotro.Importers.Expedition
{
    public static class MEGraphicDefs
    {
        // Graphic Type IDs
        private const sbyte cGfxAssembly = 0;
        /// <summary>
        /// These are the type values carried by GfxType records. A value that matches none of these
        /// constants reaches the logged default case in CreateGraphics and leaves its slot null.
        /// </summary>
        private const sbyte cGfxBoardOutline = 1;
        private const sbyte cGfxRoom = 2;
        private const sbyte cGfxRouteOutline = 3;
        private const sbyte cGfxContour = 4;
        private const sbyte cGfxDrawObject = 5;
        private const sbyte cGfxInsertionOutline = 6;
        private const sbyte cGfxObstruct = 7;
        private const sbyte cGfxPlacementObstruct = 8;
        private const sbyte cGfxPlacementOutline = 9;
        private const sbyte cGfxSilkscreen = 11;
        private const sbyte cGfxSolderMask = 12;
        private const sbyte cGfxGlueDot = 13;
        private const sbyte cGfxCellOrigin = 14;
        private const sbyte cGfxDrillGraphic = 15;
        private const sbyte cGfxPlaneNoConnect = 16;
        private const sbyte cGfxRuleArea = 17;
        private const sbyte cGfxSolderPaste = 18;
        private const sbyte cGfxManufacturingOutline = 28;
        private const sbyte cGfxReservedArea = 29;
        private const sbyte cGfxSandBox = 49;
        private const sbyte cGfxTestFixtureOutline = 53;
        private const sbyte cGfxPushPartOutline = 54;
        private const sbyte cGfxUsrTieLeg = 55;
        private const sbyte cGfxDynamicRbArea = 56;
        public class TMEGraphicDefs
        {
            /// <summary>
            /// Graphics are indexed by record index, not by record order. The table starts empty,
            /// so indexing it before CreateGraphics has sized it throws.
            /// </summary>
            MEGraphic.TMEGraphic[] fGraphics = System.Array.Empty<MEGraphic.TMEGraphic>();
            /// <summary>
            /// Get and Put do no bounds checks of their own, so an index outside the array's range
            /// throws IndexOutOfRangeException from the array access.
            /// </summary>
            private MEGraphic.TMEGraphic Get(int index)
            {
                return fGraphics[index];
            }


            private void Put(int index, MEGraphic.TMEGraphic graphic)
            {
                fGraphics[index] = graphic;
            }


            /// <summary>
            /// The table is sized from the last GfxType record's index, not from the record count,
            /// so that record is taken to carry the largest index. For example, records with
            /// indices 1, 4 and 9 give a 10-slot array whose unused slots stay null. An empty
            /// section gives a single slot. Array.Resize keeps any existing entries, so the loop
            /// then clears every slot to null.
            /// </summary>
            private void InitializeGraphics(MEReader.TSection gfxTypeSection)
            {
                int MaxIndex;
                if (gfxTypeSection.Data.Count - 1 < 0)
                {
                    MaxIndex = 0;
                }
                else
                {
                    MaxIndex = gfxTypeSection.Data[gfxTypeSection.Data.Count - 1].FIndex;
                }

                System.Array.Resize(ref fGraphics, MaxIndex + 1);
                for (int I = 0; I <= fGraphics.Length - 1; I++)
                {
                    fGraphics[I] = null;
                }
            }


            /// <summary>
            /// Binds the _Items view to this instance. The graphics array itself stays empty until
            /// CreateGraphics runs.
            /// </summary>
            public TMEGraphicDefs()
            {
                TMEGraphicDefsInit();
            }


            /// <summary>
            /// Returns without touching the table when there is no GfxType section. Otherwise
            /// progress is begun with 7 steps, one for each PercentInc call below. The layer
            /// definitions argument is not read in this method.
            /// </summary>
            public void CreateGraphics(MEReader.TMEReader mEReaderLayout, MELayerDefs.TMELayerDefs layerDefs)
            {
                MEReader.TSection GfxTypeSection = mEReaderLayout.FindSection("GfxType");
                if (MEReader.IsSectionEmpty(GfxTypeSection))
                {
                    return;
                }

                TranslateUtils.Gv_Handler.PercentBegin(7);
                TranslateUtils.Gv_Handler.StatusText1 = "Analyzing Graphics...";

                InitializeGraphics(GfxTypeSection);
                // Each record's integer value selects the class to create. The result is stored at
                // the record's FIndex, not at I, which is why the table had to be sized to the
                // largest index first.
                for (int I = 0; I <= GfxTypeSection.Data.Count - 1; I++)
                {
                    MEGraphic.TMEGraphic Graphic = null;
                    int GfxType = GfxTypeSection.Data[I].AsInteger();
                    // Some listed types create no object: route, insertion, manufacturing, test
                    // fixture and push part outlines, glue dots, reserved areas, sandboxes, cell
                    // origins and dynamic areas. Their slots stay null, so no later section
                    // attaches data to them and they are never imported.
                    switch (GfxType)
                    {
                        case cGfxAssembly:
                            {
                                Graphic = new MEGraphic.TMEAssembly();
                                break;
                            }

                        case cGfxBoardOutline:
                            {
                                Graphic = new MEGraphic.TMEBoardOutline();
                                break;
                            }

                        case cGfxRoom:
                            {
                                Graphic = new MEGraphic.TMERoom();
                                break;
                            }

                        case cGfxRouteOutline:
                            {
                                Graphic = null;
                                break;
                            }

                        case cGfxContour:
                            {
                                Graphic = new MEGraphic.TMEContour();
                                break;
                            }

                        case cGfxDrawObject:
                            {
                                Graphic = new MEGraphic.TMEDrawObject();
                                break;
                            }

                        case cGfxInsertionOutline:
                            {
                                Graphic = null;
                                break;
                            }

                        case cGfxObstruct:
                            {
                                Graphic = new MEGraphic.TMEObstruct();
                                break;
                            }

                        case cGfxPlacementObstruct:
                            {
                                Graphic = new MEGraphic.TMEPlacementObstrcut();
                                break;
                            }

                        case cGfxPlacementOutline:
                            {
                                Graphic = new MEGraphic.TMEPlacementOutline();
                                break;
                            }

                        case cGfxSilkscreen:
                            {
                                Graphic = new MEGraphic.TMESilkscreen();
                                break;
                            }

                        case cGfxSolderMask:
                            {
                                Graphic = new MEGraphic.TMESolderMask();
                                break;
                            }

                        case cGfxGlueDot:
                            {
                                Graphic = null;
                                break;
                            }

                        case cGfxSolderPaste:
                            {
                                Graphic = new MEGraphic.TMESolderPaste();
                                break;
                            }

                        case cGfxPlaneNoConnect:
                            {
                                Graphic = new MEGraphic.TMEPlaneNoConnect();
                                break;
                            }

                        case cGfxRuleArea:
                            {
                                Graphic = new MEGraphic.TMERuleArea();
                                break;
                            }

                        case cGfxManufacturingOutline:
                            {
                                Graphic = null;
                                break;
                            }

                        case cGfxReservedArea:
                            {
                                Graphic = null;
                                break;
                            }

                        case cGfxSandBox:
                            {
                                Graphic = null;
                                break;
                            }

                        case cGfxCellOrigin:
                            {
                                Graphic = null;
                                break;
                            }

                        case cGfxDrillGraphic:
                            {
                                Graphic = new MEGraphic.TMEDrillGraphic();
                                break;
                            }

                        case cGfxTestFixtureOutline:
                            {
                                Graphic = null;
                                break;
                            }

                        case cGfxPushPartOutline:
                            {
                                Graphic = null;
                                break;
                            }

                        case cGfxUsrTieLeg:
                            {
                                Graphic = new MEGraphic.TMETieLegGraphic();
                                break;
                            }

                        case cGfxDynamicRbArea:
                            {
                                Graphic = null;
                                break;
                            }

                        // Graphic is still null here, so an unknown type clears its slot just like
                        // the listed types that create nothing. The only difference is the log
                        // line.
                        default:
                            {
                                TranslateUtils.AddLogMessage("Unknown graphics type :" + GfxType.ToString());
                                break;
                            }
                    }

                    // This write overwrites whatever was in the slot. If two GfxType records
                    // shared an FIndex, the later one would win.
                    fGraphics[GfxTypeSection.Data[I].FIndex] = Graphic;
                }

                TranslateUtils.Gv_Handler.PercentInc(1);

                // Name
                MEReader.TSection NameSection = mEReaderLayout.FindSection("GfxName");
                // Each property section is optional and is read the same way. A record finds its
                // graphic by FIndex, and records pointing at a null slot are ignored. Name is
                // taken as a string, while layer, attributes and group are taken as integers.
                if (!MEReader.IsSectionEmpty(NameSection))
                {
                    for (int I = 0; I <= NameSection.Data.Count - 1; I++)
                    {
                        MEGraphic.TMEGraphic Graphic = fGraphics[NameSection.Data[I].FIndex];
                        if (Graphic != null)
                        {
                            Graphic.Name = NameSection.Data[I].AsString();
                        }
                    }
                }

                TranslateUtils.Gv_Handler.PercentInc(1);

                // Layer
                MEReader.TSection LayerSection = mEReaderLayout.FindSection("GfxLayer");
                if (!MEReader.IsSectionEmpty(LayerSection))
                {
                    for (int I = 0; I <= LayerSection.Data.Count - 1; I++)
                    {
                        MEGraphic.TMEGraphic Graphic = fGraphics[LayerSection.Data[I].FIndex];
                        if (Graphic != null)
                        {
                            Graphic.LayerId = LayerSection.Data[I].AsInteger();
                        }
                    }
                }

                TranslateUtils.Gv_Handler.PercentInc(1);

                // Attributes
                MEReader.TSection AttributeSection = mEReaderLayout.FindSection("GfxAttributes");
                if (!MEReader.IsSectionEmpty(AttributeSection))
                {
                    for (int I = 0; I <= AttributeSection.Data.Count - 1; I++)
                    {
                        MEGraphic.TMEGraphic Graphic = fGraphics[AttributeSection.Data[I].FIndex];
                        if (Graphic != null)
                        {
                            Graphic.Attribute = AttributeSection.Data[I].AsInteger();
                        }
                    }
                }

                TranslateUtils.Gv_Handler.PercentInc(1);

                // Group
                MEReader.TSection GroupSection = mEReaderLayout.FindSection("GfxGroup");
                if (!MEReader.IsSectionEmpty(GroupSection))
                {
                    for (int I = 0; I <= GroupSection.Data.Count - 1; I++)
                    {
                        MEGraphic.TMEGraphic Graphic = fGraphics[GroupSection.Data[I].FIndex];
                        if (Graphic != null)
                        {
                            Graphic.Group = GroupSection.Data[I].AsInteger();
                        }
                    }
                }

                TranslateUtils.Gv_Handler.PercentInc(1);

                // Geometry is read before the display line width section because that later step
                // reads and adjusts Graphic.Path.
                MEReader.TSection GeometrySection = mEReaderLayout.FindSection("GfxGeometry");
                if (!MEReader.IsSectionEmpty(GeometrySection))
                {
                    for (int I = 0; I <= GeometrySection.Data.Count - 1; I++)
                    {
                        MEGraphic.TMEGraphic Graphic = fGraphics[GeometrySection.Data[I].FIndex];
                        if (Graphic != null)
                        {
                            Graphic.Path = GeometrySection.Data[I].AsPath();
                        }
                    }
                }

                TranslateUtils.Gv_Handler.PercentInc(1);

                MEReader.TSection DisplayLineWidthSection = mEReaderLayout.FindSection("GfxDisplayLineWidth");
                if (!MEReader.IsSectionEmpty(DisplayLineWidthSection))
                {
                    for (int I = 0; I <= DisplayLineWidthSection.Data.Count - 1; I++)
                    {
                        MEGraphic.TMEGraphic Graphic = fGraphics[DisplayLineWidthSection.Data[I].FIndex];
                        // Only a path width of zero is replaced, so a width already stored in the
                        // geometry wins. A path of width 0 with a display width of 5 becomes 5,
                        // while a path of width 8 stays 8.
                        if ((Graphic != null) && (Graphic.Path.Width == 0))
                        {
                            Graphic.Path.Width = DisplayLineWidthSection.Data[I].AsInteger();
                        }
                    }
                }

                TranslateUtils.Gv_Handler.PercentInc(1);
                // Closes the progress range opened with PercentBegin(7) after the seventh
                // increment.
                TranslateUtils.Gv_Handler.PercentEnd();
            }


            /// <summary>
            /// Runs inside its own log section. Progress is sized to Length - 1, with one increment
            /// per slot from 1 upward, null slots included, so the bar advances evenly however many
            /// graphics exist. Each non-null graphic is passed the board cast to IPCB_Primitive,
            /// the layer and constraint definitions, and 0 as the final argument.
            /// </summary>
            public void ImportToAD(RT_PCB.IPCB_Board board, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs)
            {
                TranslateUtils.BeginLogSection();
                TranslateUtils.Gv_Handler.StatusText1 = "Importing Graphics...";
                TranslateUtils.Gv_Handler.PercentBegin(fGraphics.Length - 1);
                for (int I = 1; I <= fGraphics.Length - 1; I++)
                {
                    TranslateUtils.Gv_Handler.PercentInc(1);
                    MEGraphic.TMEGraphic Graphic = fGraphics[I];
                    if (Graphic != null)
                    {
                        Graphic.ImportToAD((RT_PCB.IPCB_Primitive)board, layerDefs, cesDefs, 0);
                    }
                }

                TranslateUtils.Gv_Handler.PercentEnd();
                TranslateUtils.EndLogSection("Importing Graphics");
            }


            /// <summary>
            /// Passes minX and minY by reference through each non-null graphic's MinXY, in index
            /// order from 1. The values passed in are the starting point, so with no graphics they
            /// come back unchanged.
            /// </summary>
            public void MinXY(ref int minX, ref int minY)
            {
                for (int I = 1; I <= fGraphics.Length - 1; I++)
                {
                    MEGraphic.TMEGraphic Graphic = fGraphics[I];
                    if (Graphic != null)
                    {
                        Graphic.MinXY(ref minX, ref minY);
                    }
                }
            }

            /// <summary>
            /// Length - 1 matches the walks from index 1 in ImportToAD and MinXY. An empty table
            /// gives -1.
            /// </summary>
            int GetCount() => fGraphics.Length - 1;

            /// <summary>
            /// Returned by ref, so callers work on the stored struct. Both this view and the
            /// class's own indexer go through Get and Put, so they read and write the same array.
            /// </summary>
            public ref TMEGraphicDefs._Items Items => ref items;

            TMEGraphicDefs._Items items;
            protected void TMEGraphicDefsInit()
            {
                items = new TMEGraphicDefs._Items(this);
            }

            /// <summary>
            /// A struct holding only a reference back to its owner. A copy of it still reaches the
            /// same graphics table.
            /// </summary>
            public struct _Items
            {
                TMEGraphicDefs outer;

                public _Items(TMEGraphicDefs outer)
                {
                    this.outer = outer;
                }

                public MEGraphic.TMEGraphic this[int index]
                {
                    get => outer.Get(index);
                    set => outer.Put(index, value);
                }
            }

            public MEGraphic.TMEGraphic this[int index]
            {
                get => Get(index);
                set => Put(index, value);
            }
            public int Count => GetCount();
        }
    }
}
