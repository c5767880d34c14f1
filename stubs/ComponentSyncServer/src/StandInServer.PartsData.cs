// The parts data service of the server stand-in (the component database that part 248's client and
// part 070's part source ask), JSON over POST under /partsdata/api:
//   /auth/apikey                                      sign-in (the stand-in's user and password); sets the ss-pid session cookie
//   /RequestSuppliers                                 the suppliers a test adds, as an object by id
//   /RequestManufacturerComponentsForMelnotroEx       a keyword search: components whose part number, manufacturer or
//                                                     description holds the query (all without one), by part number
//   /RequestMultipleManufacturerComponentsByPartNumberForMelnotro   per query item the components of that manufacturer and part number
//   /RequestComponentsByIdForMelnotro                 the components of the ids asked for
//   /RequestSupplierComponentsForMelnotro             the offers of the components asked for, of the suppliers asked for (all
//                                                     without), in stock only when asked
//   /RequestMultipleSupplierComponentsByPartNumberForMelnotro       per query item the offers of that supplier and supplier
//                                                     part number with their components
//   /RequestPartNumberSuggestion                      components whose part number starts with the query, up to the limit
//   /RequestManufacturerComponentsByFacetedSearchForMelnotroEx      the keyword search within the categories asked for (all
//                                                     without), with the count of found components per category
//   /RequestGetComponentCategories                    the categories a test adds
//   /4322A156-A806-4538-8D4C-8DE6FD7DE406             a component's alternatives a test adds, of at least the confidence
//                                                     asked, most confident first, one page (offset, limit)
// Part numbers and names compare ignoring case; an exact match compares whole part numbers, otherwise
// a part number holding the asked one matches. Other requests answer 404; without the session, 401.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ComponentSyncServer
{
    public sealed partial class StandInServer
    {
        private const string PartsDataPath = "/partsdata/api";
        private readonly List<JObject> partsDataSuppliers = new List<JObject>();
        private readonly List<JObject> partsDataComponents = new List<JObject>();
        private readonly List<JObject> partsDataOffers = new List<JObject>();
        private readonly List<JObject> partsDataCategories = new List<JObject>();
        private readonly List<(long Component, long Alternative, double Confidence)> partsDataAlternatives = new List<(long, long, double)>();

        /// <summary>The parts data service's address, as its client takes it.</summary>
        public string PartsDataAddress => Address + PartsDataPath;

        public void AddPartsDataSupplier(long id, string name, params string[] aliases)
        {
            lock (sync)
                partsDataSuppliers.Add(new JObject(new JProperty("SupId", id), new JProperty("SupName", name),
                    new JProperty("Aliases", new JArray(aliases)), new JProperty("IsPreferred", false)));
        }

        public void AddPartsDataComponent(long id, string manufacturer, string partNumber, string description, int? categoryId = null)
        {
            lock (sync)
                partsDataComponents.Add(new JObject(new JProperty("ManufacturerComponentId", id),
                    new JProperty("ManufacturerName", manufacturer), new JProperty("ManufacturerPartNumber", partNumber),
                    new JProperty("Description", description), new JProperty("CategoryId", categoryId)));
        }

        public void AddPartsDataCategory(int id, string name, int? parentId = null)
        {
            lock (sync)
                partsDataCategories.Add(new JObject(new JProperty("CategoryId", id), new JProperty("CategoryName", name),
                    new JProperty("ParentCategoryId", parentId)));
        }

        /// <summary>An alternative to a component, with the service's confidence in it (0-100).</summary>
        public void AddPartsDataAlternative(long componentId, long alternativeId, double confidence)
        {
            lock (sync)
                partsDataAlternatives.Add((componentId, alternativeId, confidence));
        }

        /// <summary>A supplier's offer of a component: its stock and one price break, at one location.</summary>
        public void AddPartsDataOffer(long componentId, long supplierId, string supplierName, string supplierPartNumber,
            int stock, string location, decimal unitPrice, string currency)
        {
            lock (sync)
                partsDataOffers.Add(new JObject(new JProperty("ManufacturerComponentId", componentId),
                    new JProperty("SupplierId", supplierId), new JProperty("SupplierName", supplierName),
                    new JProperty("SupplierPartNumber", supplierPartNumber), new JProperty("OfferId", componentId + "-" + supplierId),
                    new JProperty("StockItems", new JArray(new JObject(new JProperty("LocationName", location), new JProperty("Quantity", stock)))),
                    new JProperty("PriceBreaks", new JArray(new JObject(new JProperty("MinQuantity", 1), new JProperty("UnitPrice", unitPrice),
                        new JProperty("LocationName", location), new JProperty("CurrencyName", currency))))));
        }

        private void HandlePartsData(string path, HttpListenerRequest request, HttpListenerResponse response)
        {
            JObject body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = JObject.Parse(reader.ReadToEnd());

            if (path == "/auth/apikey")
            {
                if ((string)body["Username"] != UserName || (string)body["Password"] != Password)
                {
                    Write(response, 401, "application/json", "{\"ResponseStatus\":{\"ErrorCode\":\"Unauthorized\",\"Message\":\"Invalid user name or password\"}}");
                    return;
                }
                response.AppendCookie(new Cookie("ss-pid", sessionId, PartsDataPath));
                Write(response, 200, "application/json", new JObject(new JProperty("SessionId", sessionId)).ToString());
                return;
            }

            if (request.Cookies["ss-pid"]?.Value != sessionId)
            {
                Write(response, 401, "application/json", "{\"ResponseStatus\":{\"ErrorCode\":\"Unauthorized\",\"Message\":\"Not signed in\"}}");
                return;
            }

            JToken result;
            lock (sync)
                result = AnswerPartsData(path, body);
            if (result == null)
                Write(response, 404, "application/json", "{\"ResponseStatus\":{\"ErrorCode\":\"NotFound\",\"Message\":\"" + path + "\"}}");
            else
                Write(response, 200, "application/json", result.ToString());
        }

        private JToken AnswerPartsData(string path, JObject body)
        {
            var exact = (bool?)body["ExactMatch"] == true;
            switch (path)
            {
                case "/RequestSuppliers":
                    return new JObject(partsDataSuppliers.Select(s => new JProperty((string)s["SupId"], s)));

                case "/RequestManufacturerComponentsForMelnotroEx":
                {
                    var found = Found(body).ToList();
                    var limit = (int?)body["Limit"] ?? found.Count;
                    return new JObject(new JProperty("ComponentCount", found.Count),
                        new JProperty("ManufacturerComponents", new JArray(found.Take(limit))));
                }

                case "/RequestManufacturerComponentsByFacetedSearchForMelnotroEx":
                {
                    var categories = (body["Categories"] as JArray ?? new JArray()).Select(i => (int)i).ToList();
                    var found = Found(body).Where(c => categories.Count == 0 || categories.Contains((int?)c["CategoryId"] ?? 0)).ToList();
                    var limit = (int?)body["Limit"] ?? found.Count;
                    var counts = found.Where(c => (int?)c["CategoryId"] != null).GroupBy(c => (int)c["CategoryId"])
                        .Select(g => new JObject(new JProperty("Id", g.Key.ToString()), new JProperty("Count", g.Count()),
                            new JProperty("Value", (string)partsDataCategories.FirstOrDefault(k => (int)k["CategoryId"] == g.Key)?["CategoryName"])));
                    return new JObject(new JProperty("ComponentCount", found.Count),
                        new JProperty("ManufacturerComponents", new JArray(found.Take(limit))),
                        new JProperty("CategoryFilters", new JArray(new JObject(new JProperty("Kind", "Category"),
                            new JProperty("Name", "Category"), new JProperty("Values", new JArray(counts))))));
                }

                case "/RequestGetComponentCategories":
                    return new JArray(partsDataCategories);

                case "/4322A156-A806-4538-8D4C-8DE6FD7DE406":
                {
                    var id = (long)body["ManufacturerComponentId"];
                    var minimum = (int?)body["MinConfidence"] ?? 0;
                    return new JArray(partsDataAlternatives.Where(a => a.Component == id && a.Confidence >= minimum)
                        .OrderByDescending(a => a.Confidence).Skip((int?)body["Offset"] ?? 0).Take((int?)body["Limit"] ?? int.MaxValue)
                        .Select(a => new JObject(partsDataComponents.First(c => (long)c["ManufacturerComponentId"] == a.Alternative).Properties())
                            { ["Confidence"] = a.Confidence }));
                }

                case "/RequestMultipleManufacturerComponentsByPartNumberForMelnotro":
                    return new JArray(Items(body).Select(q => new JArray(partsDataComponents.Where(c =>
                        Same((string)c["ManufacturerName"], (string)q["ManufacturerName"])
                        && PartNumberMatches((string)c["ManufacturerPartNumber"], (string)q["ManufacturerPartNumber"], exact)))));

                case "/RequestComponentsByIdForMelnotro":
                {
                    var ids = (body["ManufacturerComponentIds"] as JArray ?? new JArray()).Select(i => (long)i).ToList();
                    return new JObject(new JProperty("Components", new JArray(partsDataComponents.Where(c => ids.Contains((long)c["ManufacturerComponentId"])))));
                }

                case "/RequestSupplierComponentsForMelnotro":
                {
                    var ids = (body["ManufacturerComponentIds"] as JArray ?? new JArray()).Select(i => (long)i).ToList();
                    var suppliers = (body["SupplierIds"] as JArray ?? new JArray()).Select(i => (long)i).ToList();
                    var inStock = (bool?)body["InStock"] == true;
                    return new JArray(partsDataOffers.Where(o => ids.Contains((long)o["ManufacturerComponentId"])
                        && (suppliers.Count == 0 || suppliers.Contains((long)o["SupplierId"]))
                        && (!inStock || o["StockItems"].Sum(s => (decimal)s["Quantity"]) > 0)));
                }

                case "/RequestMultipleSupplierComponentsByPartNumberForMelnotro":
                    return new JObject(new JProperty("ComponentPairs", new JArray(Items(body).Select(q => new JArray(partsDataOffers
                        .Where(o => Same((string)o["SupplierName"], (string)q["SupplierName"])
                            && PartNumberMatches((string)o["SupplierPartNumber"], (string)q["SupplierPartNumber"], exact))
                        .Select(o => new JObject(new JProperty("SupplierComponent", o), new JProperty("ManufacturerComponent",
                            partsDataComponents.FirstOrDefault(c => (long)c["ManufacturerComponentId"] == (long)o["ManufacturerComponentId"])))))))));

                case "/RequestPartNumberSuggestion":
                {
                    var query = (string)body["Query"] ?? string.Empty;
                    return new JArray(partsDataComponents.Where(c => ((string)c["ManufacturerPartNumber"]).StartsWith(query, StringComparison.OrdinalIgnoreCase))
                        .Take((int?)body["Limit"] ?? int.MaxValue));
                }

                default:
                    return null;
            }
        }

        /// <summary>The components whose part number, manufacturer or description holds the query (all without one), by part number.</summary>
        private IEnumerable<JObject> Found(JObject body)
        {
            var query = (string)body["Query"];
            return partsDataComponents.Where(c => string.IsNullOrEmpty(query)
                    || new[] { "ManufacturerPartNumber", "ManufacturerName", "Description" }.Any(f => Holds((string)c[f], query)))
                .OrderBy(c => (string)c["ManufacturerPartNumber"], StringComparer.OrdinalIgnoreCase);
        }

        private static IEnumerable<JToken> Items(JObject body) => body["QueryItems"] as JArray ?? new JArray();

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        private static bool Holds(string value, string part) => value != null && value.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;

        private static bool PartNumberMatches(string value, string asked, bool exact) => exact ? Same(value, asked) : Holds(value, asked);
    }
}
