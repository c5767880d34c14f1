/*
 * Manufacturer name with aliases. Clone copies Aliases into a new list, so editing the clone's
 * list leaves the source unchanged; a null list stays null.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Alnevio.Dto
{
    public class Manufacturer : ICloneable
    {
        public string Name { get; set; }
        public List<string> Aliases { get; set; }

        public object Clone()
        {
            var result = new Manufacturer
            {
                Name = Name,
            };
            
            if (Aliases != null)
            {
                result.Aliases = new List<string>(Aliases);
            }

            return result;
        }
    }
}
