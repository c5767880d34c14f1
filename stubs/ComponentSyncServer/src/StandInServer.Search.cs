// The search service of the server stand-in:
//   POST /search/v1.0/search   a search request (JSON) over the documents the stand-in holds
// A document is a set of fields (name, value). Conditions: a term matches a field of exactly that
// value, a wildcard a field matching its pattern ('*', '?'; a "phrase" or a plain word the field
// contains), a range a numeric field within it; a boolean query needs all its must items, none of
// its must-not items and, without must items, one of its should items. Letter case is ignored.
// Asked for facets, it counts the found documents' values of each field.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace ComponentSyncServer
{
    public sealed partial class StandInServer
    {
        private readonly List<IDictionary<string, string>> searchDocuments = new List<IDictionary<string, string>>();

        /// <summary>The session a signed-in client sends.</summary>
        public string SessionId => sessionId;

        /// <summary>Adds a document (its fields by name) that searches can find.</summary>
        public void AddSearchDocument(IDictionary<string, string> fields)
        {
            lock (sync)
                searchDocuments.Add(new Dictionary<string, string>(fields, StringComparer.OrdinalIgnoreCase));
        }

        private void HandleSearch(string path, HttpListenerRequest request, HttpListenerResponse response)
        {
            if (request.HttpMethod != "POST" || !path.EndsWith("/search", StringComparison.OrdinalIgnoreCase))
            {
                Write(response, 404, "application/json", "{\"Message\":\"Not found\"}");
                return;
            }

            JObject search;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                search = JObject.Parse(reader.ReadToEnd());
            List<IDictionary<string, string>> found;
            lock (sync)
                found = searchDocuments.Where(d => Matches(search["Condition"] as JObject, d)).ToList();

            var start = (int?)search["Start"] ?? 0;
            var limit = (int?)search["Limit"] ?? int.MaxValue;
            var page = found.Skip(start).Take(limit).Select(d => new JObject(
                new JProperty("Score", 1.0),
                new JProperty("Fields", new JArray(d.Select(f => new JObject(new JProperty("Name", f.Key), new JProperty("Value", f.Value)))))));
            var result = new JObject(
                new JProperty("Success", true),
                new JProperty("Total", found.Count),
                new JProperty("Documents", new JArray(page)));
            if ((bool?)search["IncludeFacets"] == true)
                result.Add(new JProperty("FacetedCounters", new JArray(found.SelectMany(d => d)
                    .GroupBy(f => f.Key, StringComparer.OrdinalIgnoreCase)
                    .Select(facet => new JObject(
                        new JProperty("FacetName", facet.Key),
                        new JProperty("Counters", new JArray(facet.GroupBy(f => f.Value).Select(v => new JObject(
                            new JProperty("Value", v.Key), new JProperty("Count", v.Count()))))))))));
            Write(response, 200, "application/json", result.ToString());
        }

        private static bool Matches(JObject condition, IDictionary<string, string> document)
        {
            if (condition == null)
                return true;
            var field = (string)condition["Field"];
            document.TryGetValue(field ?? string.Empty, out var actual);
            switch ((string)condition["Type"])
            {
                case "Boolean":
                    var items = ((JArray)condition["Items"] ?? new JArray()).Select(i => (Occur: (string)i["Occur"] ?? i["Occur"]?.ToString(), Item: i["Item"] as JObject)).ToList();
                    bool Is(string occur, (string Occur, JObject Item) i) => i.Occur == occur || i.Occur == OccurIndex(occur);
                    var must = items.Where(i => Is("DTO_SEARCH_CONDITION_OCCUR_MUST", i)).ToList();
                    var should = items.Where(i => Is("DTO_SEARCH_CONDITION_OCCUR_SHOULD", i)).ToList();
                    return must.All(i => Matches(i.Item, document))
                           && !items.Where(i => Is("DTO_SEARCH_CONDITION_OCCUR_MUST_NOT", i)).Any(i => Matches(i.Item, document))
                           && (must.Count > 0 || should.Count == 0 || should.Any(i => Matches(i.Item, document)));
                case "Term":
                    return actual != null && string.Equals(actual, (string)condition["Value"], StringComparison.OrdinalIgnoreCase);
                case "Wildcard":
                    return actual != null && WildcardMatches((string)condition["Value"] ?? string.Empty, actual);
                case "Range":
                    return double.TryParse(actual, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
                           && number >= (double)condition["Min"] && number <= (double)condition["Max"];
                default:
                    throw new InvalidOperationException("Unknown search condition " + condition["Type"]);
            }
        }

        // The occurrence as Newtonsoft writes an enum by default: its number.
        private static string OccurIndex(string occur) =>
            occur == "DTO_SEARCH_CONDITION_OCCUR_MUST" ? "0" : occur == "DTO_SEARCH_CONDITION_OCCUR_SHOULD" ? "1" : "2";

        private static bool WildcardMatches(string pattern, string value)
        {
            if (pattern.Length >= 2 && pattern.StartsWith("\"") && pattern.EndsWith("\""))
                return value.IndexOf(pattern.Substring(1, pattern.Length - 2), StringComparison.OrdinalIgnoreCase) >= 0;
            if (pattern.IndexOfAny(new[] { '*', '?' }) < 0)
                return value.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0;
            var regex = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return Regex.IsMatch(value, regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
