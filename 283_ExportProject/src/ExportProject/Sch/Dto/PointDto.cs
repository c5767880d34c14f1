/*
 * Gives an integer x/y point value equality, so points can serve as set or dictionary keys.
 */
using System;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{

    public class PointDto
    {
        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        public override bool Equals(object obj)
        {
            // Any non-PointDto argument, including null, compares unequal.
            if (!(obj is PointDto pin))
            {
                return false;
            }
            return X == pin.X && Y == pin.Y;
        }

        /// <summary>
        /// Hashes the same pair that Equals compares, so (3,4) and (3,4) always land in the same
        /// bucket.
        /// </summary>
        public override int GetHashCode() => new ValueTuple<int, int>(X, Y).GetHashCode();
    }
}
