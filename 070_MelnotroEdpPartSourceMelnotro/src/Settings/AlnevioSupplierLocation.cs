/*
 * Maps supplier location names to location ids using rules read from an embedded JSON resource,
 * then orders the names by the user's location preferences. A rule matches a name exactly,
 * ignoring case, or as a regular expression when IsRegex is set. A name that no rule matches is
 * treated as the Unknown location.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melnotro.Edp.PartSource.Melnotro.Settings
{
    public class AlnevioSupplierLocation
    {
        /// <summary>
        /// LocationId 0 equals LocationOrder.UnknownLocationId, so unmatched names join to the
        /// Unknown entry of the user's location list.
        /// </summary>
        private static readonly AlnevioSupplierLocation Unknown = new AlnevioSupplierLocation { LocationId = 0 };
        public int SupId { get; set; }

        public int LocationId { get; set; }

        public string AlnevioLocation { get; set; }

        public bool IsRegex { get; set; }

        private static IEnumerable<AlnevioSupplierLocation> alnevioSupplierLocations;

        public static IEnumerable<AlnevioSupplierLocation> AlnevioSupplierLocations
        {
            get
            {
                // The rules are loaded on first read without a lock, so concurrent first reads may
                // each deserialize the resource.
                return alnevioSupplierLocations ?? (alnevioSupplierLocations = GetAlnevioSupplierLocations());
            }
        }

        public static IEnumerable<string> GetSupplierLocationsOrderByUserPreferences(IEnumerable<string> supplierLocationNames,
            IEnumerable<LocationOrder> userLocationOrders)
        {
            var supplierLocations = new List<Tuple<string, AlnevioSupplierLocation>>();
            foreach (var supplierLocationName in supplierLocationNames)
            {
                // Regex.IsMatch is unanchored and case-sensitive, so a pattern matches anywhere in
                // the name. One name can match several rules and then produces one pair per rule.
                var locations = AlnevioSupplierLocations
                    .Where(cl => (!cl.IsRegex && string.Equals(cl.AlnevioLocation, supplierLocationName, StringComparison.OrdinalIgnoreCase))
                        || (cl.IsRegex && Regex.IsMatch(supplierLocationName, cl.AlnevioLocation))).ToList();
                if (locations.Any())
                {
                    supplierLocations.AddRange(locations.Select(location => new Tuple<string, AlnevioSupplierLocation>
                        (supplierLocationName, location)));
                }
                else
                {
                    supplierLocations.Add(new Tuple<string, AlnevioSupplierLocation>(supplierLocationName, Unknown));
                }
            }
            // Example: names A and B, where A matches id 2 and B matches nothing, so B gets id 0.
            // With user entries id 2 at Order 5 and id 0 at Order MaxValue, both enabled, the
            // result is [A, B]. If id 2 is disabled, the result is [B]. Names whose ids have no
            // user entry are dropped. Distinct keeps each name's first and best-ordered position.
            return supplierLocations
                .Join(userLocationOrders, sl => sl.Item2.LocationId, ul => ul.Id, (sl, ul) => new { sl, ul })
                .Where(c => c.ul.Enabled).Select(c => new { sl = c.sl.Item1, ul = c.ul.Order })
                .OrderBy(l => l.ul).Select(l => l.sl).Distinct().ToList();
        }
        private static IEnumerable<AlnevioSupplierLocation> GetAlnevioSupplierLocations()
        {
            return JsonConvert.DeserializeObject<List<AlnevioSupplierLocation>>(Utils.ConvertToJsonString(Edp.PartSource.Melnotro.Properties.Resources.AlnevioSupplierLocations));
        }
    }
}
