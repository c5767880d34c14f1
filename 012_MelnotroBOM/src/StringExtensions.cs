using System;
using System.Collections.Generic;
using System.Xml;

namespace Melnotro.BOM
{
    public static class StringExtensions
    {
        /// <summary>
        /// Equal texts, a missing text counting as empty.
        /// </summary>
        public static bool StringEqual(this string value, string other) =>
            string.Equals(value ?? string.Empty, other ?? string.Empty, StringComparison.Ordinal);

        /// <summary>
        /// The name as an identifier (an XML name: characters a name cannot hold are encoded, so
        /// "Manufacturer 1" gives "Manufacturer_x0020_1"). A name that is already one stays as it
        /// is; an encoded one that another of the names already is gets a number, and is added to
        /// the names so that no later name gets it.
        /// </summary>
        public static string SerializeNameToUniqueId(this HashSet<string> names, string name)
        {
            string id = XmlConvert.EncodeLocalName(name);
            if (id == name)
                return id;

            string unique = id;
            for (int i = 1; names.Contains(unique); i++)
                unique = id + "_" + i;
            names.Add(unique);
            return unique;
        }
    }
}
