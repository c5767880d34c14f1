/*
 * Holds one line segment between two integer points, with a wire flag and a style. Its equality
 * ignores direction and compares only coordinates.
 */
using System;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.WiringObjects
{
    public class Segment
    {
        [JsonProperty(PropertyName = "x1")]
        public int X1 { get; set; }

        [JsonProperty(PropertyName = "y1")]
        public int Y1 { get; set; }

        [JsonProperty(PropertyName = "x2")]
        public int X2 { get; set; }

        [JsonProperty(PropertyName = "y2")]
        public int Y2 { get; set; }

        [JsonProperty(PropertyName = "isWire")]
        public bool IsWire { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        public override bool Equals(object obj)
        {
            // Any non-Segment argument, including null, compares unequal.
            if (!(obj is Segment other))
            {
                return false;
            }
            // This accepts either endpoint order, so (0,0)-(10,5) equals (10,5)-(0,0). IsWire and
            // Style take no part in the comparison.
            return X1 == other.X1 && Y1 == other.Y1 && X2 == other.X2 && Y2 == other.Y2
                   || X1 == other.X2 && Y1 == other.Y2 && X2 == other.X1 && Y2 == other.Y1;
        }

        /// <summary>
        /// XOR is symmetric, so swapping the endpoints gives the same hash, which keeps it
        /// consistent with Equals. A segment whose two endpoints are the same point hashes to 0.
        /// </summary>
        public override int GetHashCode() => new ValueTuple<int, int>(X1, Y1).GetHashCode() ^ new ValueTuple<int, int>(X2, Y2).GetHashCode();
    }
}
