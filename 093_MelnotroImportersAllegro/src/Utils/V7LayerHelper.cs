using System;
using Basic;

using PCB;


using RT_PCB;

namespace Melnotro.Importers.Allegro.Utils
{
   /// <summary>
   /// Provides convenient facilities for managing V7_Layers such as conversions to and from strings.
   /// </summary>
   public static partial class V7LayerHelper
   {
      
      
        public static V7_Layer MaxMechancialLayer()
        {
            // 255 is used as the highest mechanical layer number.
            return V7_Layer.MechanicalLayer(255);
        }




      
      ///   <summary>
      ///   Convert a <see cref="T:RT_PCB.TV6_Layer" /> enum to a V7_Layer.
      ///   </summary>
      ///   <returns>
      ///   The V7_Layer.
      ///   </returns>
      ///   <param name ="tv6_layer">
      ///   The TV6_Layer to convert.
      ///   </param>
      public static TV7_Layer ToTV7(this RT_PCB.TV6_Layer tv6_layer)
       {
          return PCB.V7_Layer.V6ToV7(tv6_layer);
       }

      ///  <summary>
      ///  Create a V7_Layer as the copy of another V7_Layer.     
      ///  </summary>
      ///  <returns>
      ///  The V7_Layer.
      ///  </returns>
      ///  <param name ="layer">
      ///  the V7_layer to be copied.
      ///  </param>
      public static TV7_Layer ToTV7(this V7_Layer layer)
       {
          return layer.Data;
       }

      ///  <summary>
      ///  Create a V7_Layer from an object set.
      ///  </summary>
      ///  <returns>
      ///  The V7_Layer.
      ///  </returns>
      ///  <param name ="layer">
      ///  Convert a TLayerConstant object set to a TV7_Layer.
      ///  </param>
       public static V7_Layer ToV7(this TLayerConstant layer)
       {
          return new V7_Layer(layer);
       }  
       
       
      ///  <summary>
      ///  Create a V7_Layer.
      ///  </summary>
      ///  <returns>
      ///  The V7_Layer.
      ///  </returns>
      ///  <param name ="layer">
      ///  Convert a TLayerConstant object set to a TV7_Layer.
      ///  </param>
       public static TV7_Layer ToTV7(this TLayerConstant layer)
       {
          return new V7_Layer(layer).Data;
       }
       
      ///  <summary>
      ///  Create a V7_Layer.
      ///  </summary>
      ///  <returns>
      ///  The V7_Layer.
      ///  </returns>
      ///  <param name ="layer">
      ///  Convert a TLayerPartition object set to a TV7_Layer.
      ///  </param>
       public static V7_Layer ToV7(this TLayerPartition layer)
       {
          return new V7_Layer(layer);
       }
       
      ///  <summary>
      ///  Create a V7_Layer from a TV6_Layer.
      ///  </summary>
      ///  <returns>
      ///  The V7_Layer.
      ///  </returns>
      ///  <param name ="layer">
      ///  Convert a TV6_Layer to a TV7_Layer.
      ///  </param>
      public static V7_Layer ToV7(this TV6_Layer layer)
      {
         return new V7_Layer(layer);
      }
      
      ///  <summary>
      ///  Create a V7_Layer from a TV7_Layer.
      ///  </summary>
      ///  <returns>
      ///  The V7_Layer.
      ///  </returns>
      ///  <param name ="layer">
      ///  Convert a TV7_Layer to a V7_Layer.
      ///  </param>
      public static V7_Layer ToV7(this TV7_Layer layer)
      {
          return new V7_Layer(layer);
      }
       
       
      ///   <summary>
      ///   Convert a <see cref="T:PCB.V7_Layer" /> to a TV6_Layer.
      ///   </summary>
      ///   <returns>
      ///   The TV6_Layer.
      ///   </returns>
      ///   <param name ="layer">
      ///   The V7_Layer to convert.
      ///   </param>
      public static TV6_Layer ToTV6(this TV7_Layer layer)
      {
          return PCB.V7_Layer.V7ToV6(layer);
      }
      
      ///   <summary>
      ///   Convert a <see cref="T:PCB.V7_Layer" /> to a TV6_Layer.
      ///   </summary>
      ///   <returns>
      ///   The TV6_Layer.
      ///   </returns>
      ///   <param name ="layer">
      ///   The V7_Layer to convert.
      ///   </param>
      public static TV6_Layer ToTV6(this V7_Layer layer)
      {
          return PCB.V7_Layer.V7ToV6(layer.Data);
      }
       
      ///  <summary>
      ///  Get a string from a TV7_Layer.
      ///  </summary>
      ///  <returns>
      ///  The string.
      ///  </returns>
      ///  <param name ="layer">
      ///  Convert a TV7_Layer to a string.
      ///  </param>
      public static string ToDisplayString(this TV7_Layer layer)
      {
         return layer.ToV7().ToString();
      }





        private static string LayerPartitionToConciseString(TLayerPartition l)
		{
			// Partitions not listed here, like ltpNoLayer, map to "NoLayer".
			string result = "NoLayer";
			switch (l)
			{
				case TLayerPartition.ltpNoLayer:
				{
					break;
				}
				case TLayerPartition.ltpTop:
				{
					result = "TopLayer";
					break;
				}
				case TLayerPartition.ltpMid:
				{
					result = "MidLayer";
					break;
				}
				case TLayerPartition.ltpBottom:
				{
					result = "BottomLayer";
					break;
				}
				case TLayerPartition.ltpTopOverlay:
				{
					result = "TopOverlay";
					break;
				}
				case TLayerPartition.ltpBottomOverlay:
				{
					result = "BottomOverlay";
					break;
				}
				case TLayerPartition.ltpTopPaste:
				{
					result = "TopPaste";
					break;
				}
				case TLayerPartition.ltpBottomPaste:
				{
					result = "BottomPaste";
					break;
				}
				case TLayerPartition.ltpTopSolder:
				{
					result = "TopSolder";
					break;
				}
				case TLayerPartition.ltpBottomSolder:
				{
					result = "BottomSolder";
					break;
				}
				case TLayerPartition.ltpInternalPlane:
				{
					result = "InternalPlane";
					break;
				}
				case TLayerPartition.ltpDrillGuide:
				{
					result = "DrillGuide";
					break;
				}
				case TLayerPartition.ltpKeepOut:
				{
					result = "KeepOutLayer";
					break;
				}
				case TLayerPartition.ltpMechanical:
				{
					result = "Mechanical";
					break;
				}
				case TLayerPartition.ltpDrillDrawing:
				{
					result = "DrillDrawing";
					break;
				}
				case TLayerPartition.ltpMultiLayer:
				{
					result = "MultiLayer";
					break;
				}
				case TLayerPartition.ltpConnectLayer:
				{
					result = "ConnectLayer";
					break;
				}
				case TLayerPartition.ltpBackGround:
				{
					result = "BackGroundLayer";
					break;
				}
				case TLayerPartition.ltpDRCErrorMarkers:
				{
					result = "DRCErrorLayer";
					break;
				}
				case TLayerPartition.ltpDRCDetailMarkers:
				{
					result = "DRCDetailLayer";
					break;
				}
				case TLayerPartition.ltpHighlight:
				{
					result = "HighlightLayer";
					break;
				}
				case TLayerPartition.ltpGridColor1:
				{
					result = "GridColor1";
					break;
				}
				case TLayerPartition.ltpGridColor10:
				{
					result = "GridColor10";
					break;
				}
				case TLayerPartition.ltpPadHole:
				{
					result = "PadHoleLayer";
					break;
				}
				case TLayerPartition.ltpViaHole:
				{
					result = "ViaHoleLayer";
					break;
				}
				case TLayerPartition.ltpTopPadMaster:
				{
					result = "TopPadMaster";
					break;
				}
				case TLayerPartition.ltpBottomPadMaster:
				{
					result = "BottomPadMaster";
					break;
				}
				case TLayerPartition.ltpDielectric:
				{
					result = "DielectricLayer";
					break;
				}
				case TLayerPartition.ltpTopCoverlayOutline:
				{
					result = "TopCoverlayOutlineLayer";
					break;
				}
				case TLayerPartition.ltpBottomCoverlayOutline:
				{
					result = "BottomCoverlayOutlineLayer";
					break;
				}
			}

			return result;
		}

      public static V7_Layer CreateV7LayerFromConciseString(string s)
      {
         // Parses the reverse of ToConciseString using the same base names.
         return StringToLayer(s, LayerPartitionToConciseString, null);         
      }
       
      ///  <summary>
      ///  Create a string from a V7_Layer.
      ///   This method lookups a description in a string table for either a V7_Layer family description 
      ///   or for one of the basic layer types that make up a family.
      ///   The returned string will have its case reset to that in the strings to allow case-insensitive searches
      ///   by letting the caller assume that the case will consistent with the standard strings.
      ///  </summary>
      ///  <returns>
      ///  The string.
      ///  </returns>
      ///  <param name ="layer">
      ///  The V7_Layer to convert to a string.
      ///  </param>
      public static string ToConciseString(this V7_Layer layer)
      {
         // With no family names, a family layer converts to an empty string.
         return LayerToString(layer, LayerPartitionToConciseString, null);
      }
      
      private static string LayerToString(V7_Layer layer, Func<TLayerPartition, string> baseNames, Func<TLayerConstant, string> familyNames)
       {
           string result = "";
           if (layer.IsFamilyLayer())
           {
               if (familyNames != null)
               {
                   if (layer.IsElectricalLayerFamily())
                       result = familyNames(TLayerConstant.ElectricalLayerFamily);
                   else
                   if (layer.IsDielectricLayerFamily())
                       result = familyNames(TLayerConstant.DielectricLayerFamily);
                   else
                   if (layer.IsMechanicalLayerFamily())
                       result = familyNames(TLayerConstant.MechanicalLayerFamily);
                   else 
                   if (layer.IsInternalPlaneLayerFamily())
                       result = familyNames(TLayerConstant.InternalPlaneLayerFamily);
                   else
                   if (layer.IsSignalLayerFamily())
                       result = familyNames(TLayerConstant.SignalLayerFamily);
                   else
                   if (layer.IsAllLayerFamily())
                       result = familyNames(TLayerConstant.AllLayersFamily);
                   else
                   if (layer.IsMidLayerFamily())
                       result = familyNames(TLayerConstant.MidLayerFamily);
               }
           }
           else
           {
               if (layer.IsCoverlayOutlineTopLayer())
               {
                   // Coverlay substack indexes are zero-based but printed one-based, e.g. index 0
                   // gives "TopCoverlayOutlineLayer1".
                   result = baseNames(TLayerPartition.ltpTopCoverlayOutline) + (layer.GetCoverlayOutlineSubstackIndex() + 1).ToString();
               }
               else
               if (layer.IsCoverlayOutlineBottomLayer())
               {
                   result = baseNames(TLayerPartition.ltpBottomCoverlayOutline) + (layer.GetCoverlayOutlineSubstackIndex() + 1).ToString();
               }
               else
               if (layer.IsMechanicalLayer())
               {
                   result = baseNames(TLayerPartition.ltpMechanical) + layer.Number();
               }
               else
               if (layer.IsDielectricLayer() && !layer.IsSolderMaskLayer())
               {  
                   result = baseNames(TLayerPartition.ltpDielectric) + layer.Number();
               }
               else
               if (layer.IsMidLayer())
               {
                   // Mid layers print their number minus one, e.g. Number() 2 gives "MidLayer1".
                   result = baseNames(TLayerPartition.ltpMid) + (layer.Number() - 1);
               }
               else
               if (layer.IsInternalPlaneLayer())
               {
                   result = baseNames(TLayerPartition.ltpInternalPlane) + layer.Number();
               }
               else
               {
                   result = baseNames(layer.LayerPartition());
               }
           }
           
           return result;
       }
       
       private static bool GetString_PrefixAndIndex(string str, string prefix, ref int index)
       {
           // Needs at least one character after the prefix, and the remainder must parse as an
           // int.
           bool res = StringStartsWithButNotEqual(str, prefix) && int.TryParse(str.Substring(prefix.Length), out index);
           
           return res;
       }
       
       /// <summary>
       /// A helper function. Returns True if aString starts with subString but does not equal to subString.
       /// </summary>
       private static bool StringStartsWithButNotEqual(string aString, string subString)
       {
           // according to these rules we need to avoid overlapping indexes - for example Signal layer 10 generates Signal Layer 1 and we don't want to interpret it as Signal layer 1=>error
           if (aString.Length <= subString.Length)
           {
               return false;
           }
           return aString.StartsWith(subString, StringComparison.InvariantCultureIgnoreCase);
       }
       
   }
}
