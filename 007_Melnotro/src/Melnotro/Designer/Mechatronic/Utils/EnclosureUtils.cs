/*
 * Converts lists of EnclosureBody to and from JSON text with Json.NET, and gives duplicate body
 * names unique numbered suffixes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Newtonsoft.Json;

namespace Melnotro.Designer.Mechatronic.Utils
{
    public static class EnclosureUtils
    {
        /// <summary>
        /// Null and empty lists both become an empty string, which DeserializeFromString turns back
        /// into an empty list.
        /// </summary>
        public static string SerializeToString(List<EnclosureBody> bodies)
        {
            if (bodies == null || !bodies.Any())
            {
                return "";
            }

            return JsonConvert.SerializeObject(bodies);
        }

        public static List<EnclosureBody> DeserializeFromString(string enclosureBodystring, IErrorHandlingService errorHandlingService)
        {
            if (string.IsNullOrEmpty(enclosureBodystring))
            {
                return new List<EnclosureBody>();
            }

            // Malformed JSON is logged through the error service and yields an empty list instead
            // of throwing.
            try
            {
                return JsonConvert.DeserializeObject<List<EnclosureBody>>(enclosureBodystring);
            }
            catch (Exception ex)
            {
                errorHandlingService.Logger.Error(ex, $"Failed to extract enclusure parts due to {ex.Message}");
            }

            return new List<EnclosureBody>();
        }

        /// <summary>
        /// Renames repeats in list order, keyed on the name before renaming. Three bodies named
        /// Board become Board, Board_1 and Board_2, because the count stored for Board goes 1, 2,
        /// 3.
        /// </summary>
        public static void ResolveNamesDuplication(List<EnclosureBody> bodies)
        {

            Dictionary<string, int> dictionaryOfNames = new Dictionary<string, int>();

            foreach (var body in bodies)
            {
                int value;
                if (dictionaryOfNames.TryGetValue(body.Name, out value))
                {
                    dictionaryOfNames[body.Name] = value + 1;
                    body.Name = $"{body.Name}_{value}";
                }
                else
                {
                    dictionaryOfNames[body.Name] = 1;
                }
            }
        }
    }
}
