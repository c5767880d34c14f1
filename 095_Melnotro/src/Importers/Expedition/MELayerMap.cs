/*
 * Fills an importer layer map with one entry per layer, taken from either board layer definitions
 * or library mappable layer definitions. Signal layers are added first, then user layers. Each
 * entry gets a layer type, the layer's name as both its original and new name, and the layer's
 * target board layer converted for the mapping. Unnamed layers get a name derived from their
 * target layer; the library overload does this only for signal layers. In the board overload, a
 * user layer whose name is already mapped gets "(User)" appended. The ILayerMap members are
 * answered by Get_MappingCount and Get_Mapping.
 */
using Pcb = Melnotro.Dxp.Classes.PCB;

namespace Melnotro.Importers.Expedition
{
    public static class MELayerMap
    {
        public class TMELayerMap : Expedition.Utils.LayerMap.TLayerMap, RT_Importer.ILayerMap
        {
            /// <summary>
            /// Maps a 1-based user layer position to a type in pairs. Positions 1 and 2 give
            /// middle, 3 and 4 give mechanical 1, 5 and 6 give drill. Any other value, including 0
            /// or anything above 6, gives mechanical 16.
            /// </summary>
            RT_Importer.TLayerType GetUserLayerMapping(int index)
            {
                RT_Importer.TLayerType Result;
                switch (index)
                {
                    case 1:
                        {
                            Result = RT_Importer.TLayerType.eLT_PcbMiddle;
                            break;
                        }

                    case 2:
                        {
                            Result = RT_Importer.TLayerType.eLT_PcbMiddle;
                            break;
                        }

                    case 3:
                        {
                            Result = RT_Importer.TLayerType.eLT_PcbMechanical1;
                            break;
                        }

                    case 4:
                        {
                            Result = RT_Importer.TLayerType.eLT_PcbMechanical1;
                            break;
                        }

                    case 5:
                        {
                            Result = RT_Importer.TLayerType.eLT_PcbDrill;
                            break;
                        }

                    case 6:
                        {
                            Result = RT_Importer.TLayerType.eLT_PcbDrill;
                            break;
                        }

                    default:
                        {
                            Result = RT_Importer.TLayerType.eLT_PcbMechanical16;
                            break;
                        }
                }

                return Result;
            }


            /// <summary>
            /// Signal layers are taken in order from 1 to MaxSignalLayer, and every one is typed
            /// eLT_PcbBottom whatever its position. The naming fallback writes back into the layer
            /// object, so the layer keeps the derived name after Init.
            /// </summary>
            public void Init(MELayerDefs.TMELayerDefs layerDefs)
            {
                int I;
                MELayer.TMELayer Layer;
                int MaxSignalLayer = layerDefs.MaxSignalLayer();
                for (I = 1; I <= MaxSignalLayer; I++)
                {
                    Layer = layerDefs.GetSignalLayer(I);

                    RT_Importer.IImporterLayerMapping NewLayerMapping = (RT_Importer.IImporterLayerMapping)AddMapping();
                    NewLayerMapping.Set_LayerType(RT_Importer.TLayerType.eLT_PcbBottom);
                    if (string.IsNullOrEmpty(Layer.Name))
                    {
                        Layer.Name = Expedition.Utils.LayerUtils.ConvertLayerToString(Layer.ADLayer);
                    }
                    NewLayerMapping.Set_LayerName(Layer.Name);
                    NewLayerMapping.Set_NewLayerName(Layer.Name);
                    NewLayerMapping.Set_MappedPCBLayer_V7(Common.Utils.V7LayerHelper.ToTV7(Layer.ADLayer));
                }

                int UserLayerCount = layerDefs.UserLayerCount();
                for (I = 1; I <= UserLayerCount; I++)
                {
                    Layer = layerDefs.GetUserLayer(I);
                    RT_Importer.IImporterLayerMapping NewLayerMapping = (RT_Importer.IImporterLayerMapping)AddMapping();
                    // The type depends only on the user layer's position I, not on anything stored
                    // in the layer.
                    NewLayerMapping.Set_LayerType(GetUserLayerMapping(I));

                    if (string.IsNullOrEmpty(Layer.Name))
                    {
                        Layer.Name = Expedition.Utils.LayerUtils.ConvertLayerToString(Layer.ADLayer);
                    }

                    // The check runs after every signal entry and every earlier user entry has
                    // been named. It therefore catches a user layer that shares a signal layer's
                    // name or an earlier user layer's name: a user layer named "Top" after a
                    // signal layer "Top" becomes "Top(User)". The renamed value is also written
                    // back into the layer.
                    if (FindMappingByName(Layer.Name) != null)
                    {
                        Layer.Name = Layer.Name + "(User)";
                    }

                    NewLayerMapping.Set_LayerName(Layer.Name);
                    NewLayerMapping.Set_NewLayerName(Layer.Name);
                    NewLayerMapping.Set_MappedPCBLayer_V7(Common.Utils.V7LayerHelper.ToTV7(Layer.ADLayer));
                }
            }


            /// <summary>
            /// Uses the same signal-then-user layout for library layer definitions, with the signal
            /// count taken from SignalLayerCount. User layers here get neither the name fallback
            /// nor the "(User)" suffix, so an empty or repeated user layer name is passed through
            /// as it is.
            /// </summary>
            public void Init(MELibMappableLayerDefs.TMELibMappableLayerDefs aLayerDefs)
            {
                int I;
                MELayer.TMELayer Layer;
                int MaxSignalLayer = aLayerDefs.SignalLayerCount();
                for (I = 1; I <= MaxSignalLayer; I++)
                {
                    Layer = aLayerDefs.GetSignalLayer(I);
                    RT_Importer.IImporterLayerMapping NewLayerMapping = (RT_Importer.IImporterLayerMapping)AddMapping();
                    NewLayerMapping.Set_LayerType(RT_Importer.TLayerType.eLT_PcbBottom);
                    if (string.IsNullOrEmpty(Layer.Name))
                    {
                        Layer.Name = Expedition.Utils.LayerUtils.ConvertLayerToString(Layer.ADLayer);
                    }

                    NewLayerMapping.Set_LayerName(Layer.Name);
                    NewLayerMapping.Set_NewLayerName(Layer.Name);
                    NewLayerMapping.Set_MappedPCBLayer_V7(Common.Utils.V7LayerHelper.ToTV7(Layer.ADLayer));
                }

                int UserLayerCount = aLayerDefs.UserLayerCount();
                for (I = 1; I <= UserLayerCount; I++)
                {
                    Layer = aLayerDefs.GetUserLayer(I);
                    RT_Importer.IImporterLayerMapping NewLayerMapping = (RT_Importer.IImporterLayerMapping)AddMapping();
                    NewLayerMapping.Set_LayerType(GetUserLayerMapping(I));
                    NewLayerMapping.Set_LayerName(Layer.Name);
                    NewLayerMapping.Set_NewLayerName(Layer.Name);
                    NewLayerMapping.Set_MappedPCBLayer_V7(Common.Utils.V7LayerHelper.ToTV7(Layer.ADLayer));
                }
            }

            /// <summary>
            /// These explicit interface members let the map be used through ILayerMap by routing to
            /// the class's own Get_MappingCount and Get_Mapping.
            /// </summary>
            int RT_Importer.ILayerMap.Get_MappingCount() => Get_MappingCount();
            RT_Importer.ILayerMapping RT_Importer.ILayerMap.Get_Mapping(int AIndex) => Get_Mapping(AIndex);
        }
    }
}
