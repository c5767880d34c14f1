/*
 * Holds one component's placement as read-only values: a source id, standoff, layer, X, Y and
 * rotation, all set only through the constructor. The Id property turns an empty or null source id
 * into "Unknown" and strips backslashes from any other.
 */
using PCB;
using System;

namespace SpacePCB
{
    internal struct Coordinats
    {
        double standoff;
        string SourceUniqueId;
        TV6_Layer layer_type;
        double x;
        double y;
        double rotation;
        public double Standoff
        {
            get { return standoff; }
        }
        /// <summary>
        /// Empty or null gives "Unknown"; otherwise every backslash is removed, e.g. "\ABC" becomes
        /// "ABC".
        /// </summary>
        public string Id { get { 
                try
                {
                    if (String.IsNullOrEmpty(SourceUniqueId))
                        return "Unknown";  
                }
                catch(Exception E)
                {
                    System.Windows.MessageBox.Show("Компонета нет на схеме" + SourceUniqueId);
                }
                //Если не задан SourceUniqueId, компонент не на схеме
                return SourceUniqueId.Replace("\\","");
            }
        }
        public TV6_Layer Layer
        {
            get { return layer_type; }
        }
        public double X
        {
            get { return x; }
        }
        public double Y
        {
            get { return y; }
        }
        public double Rotation
        {
            get { return rotation; }
        }
        public Coordinats(string SourceUniqueId,double standoff,TV6_Layer layer_type, double x, double y ,double rotation)
        {
            this.SourceUniqueId = SourceUniqueId;
            this.standoff = standoff;
            this.layer_type = layer_type;
            this.x = x;
            this.y = y;
            this.rotation = rotation;

        }
    }
}
