/*
 * Maps layer property names to display labels and falls back to the name itself when no entry
 * exists.
 */
using System.Collections;

namespace Melnotro.LayerStackManager.LayerSchema
{
    public static class LayerPropertiesDisplayNameManager
    {
        /// <summary>
        /// Keys are case-sensitive: "DielectricConstant" becomes "Dk", while "dielectricconstant"
        /// is returned unchanged. A null name throws ArgumentNullException from Hashtable.Contains.
        /// </summary>
        public static string GetDisplayName(string name) 
        {
            if (names.Contains(name))
            {
                return (string)names[name];
            }
            else 
            { 
                return name;
            }
        }

        private static Hashtable names = new Hashtable()
        {  
            {"Material" ,"Material"},
            {"Thickness","Thickness"},
            {"DielectricConstant","Dk"},
            {"LossTangent","Df"},
            {"CoverlayExpansion","Coverlay expansion"},
            {"Process","Process"},
            {"Weight","Weight"},
            {"CopperOrientation","Copper Orientation"},
            {"PullbackDistance","Pullback distance"},
            {"ComponentPlacement","Orientation"},
            {"DielectricStrength","Dielectric Strength"},
            {"VolumeResistivity","Volume Resistivity"}
        };
    }
}
