// The vault service's objects of the server stand-in (SOAP, /vault/vault.asmx, in the session):
//   GetItems, GetItemLinks, GetItemRevisions, GetItemRevisionLinks, GetLifeCycleStates, GetFolders,
//   GetTags, GetLifeCycleStages, GetItemParameters, GetItemRevisionParameters (by OwnerGUID)
//             the objects of that kind a filter selects: "Field IN ('a','b')", "Field='a'" (field
//             names and values in any case) or "" for all; an item comes with its revisions
//   GetItemRevisionDownloadUrls   a URL per revision, GET /vault/download/<revision GUID>: a zip of
//             the files added to the revision (404 for a revision without files)
//   GetLifeCycleStateChanges   the state changes of the stage and item (and revision, when given)
//   RawSearchVault   the revisions a search condition selects (terms, wildcard and boolean queries
//             over their fields, in any case), one page of them; no filter fields
//   SoftDeleteItems   the items (and their revisions) moved to the vault's trash: the vault's
//             queries no longer find them (TrashedItems lists them)
// Tests add objects through AddVaultObject (an element named after the object's data contract,
// ALU_ItemRevision ..., its children the properties) and files through AddRevisionFile.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ComponentSyncServer
{
    public sealed partial class StandInServer
    {
        private static readonly Dictionary<string, string> VaultKinds = new Dictionary<string, string>
        {
            ["GetItems"] = "ALU_Item",
            ["GetItemLinks"] = "ALU_ItemLink",
            ["GetItemRevisions"] = "ALU_ItemRevision",
            ["GetItemRevisionLinks"] = "ALU_ItemRevisionLink",
            ["GetLifeCycleStates"] = "ALU_LifeCycleState",
            ["GetFolders"] = "ALU_Folder",
            ["GetTags"] = "ALU_Tag",
            ["GetLifeCycleStages"] = "ALU_LifeCycleStage",
            ["GetItemParameters"] = "ALU_ItemParameter",
            ["GetItemRevisionParameters"] = "ALU_ItemRevisionParameter",
        };

        private readonly List<XElement> vaultObjects = new List<XElement>();
        private readonly Dictionary<string, Dictionary<string, string>> revisionFiles = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The GUID of the stand-in's vault.</summary>
        public string VaultGuid { get; } = Guid.NewGuid().ToString().ToUpperInvariant();

        private readonly List<XElement> trashedObjects = new List<XElement>();

        /// <summary>The GUIDs of the items in the vault's trash (soft deleted).</summary>
        public IReadOnlyList<string> TrashedItems
        {
            get
            {
                lock (sync)
                    return trashedObjects.Where(o => o.Name.LocalName == "ALU_Item").Select(o => (string)o.Element(XName.Get("GUID", Ns))).ToList();
            }
        }

        /// <summary>How many revision downloads the vault has served.</summary>
        public int Downloads { get; private set; }

        public void AddVaultObject(XElement vaultObject)
        {
            lock (sync)
                vaultObjects.Add(InServiceNamespace(vaultObject));
        }

        public void AddRevisionFile(string revisionGuid, string relativePath, string content)
        {
            lock (sync)
            {
                if (!revisionFiles.TryGetValue(revisionGuid, out var files))
                    revisionFiles[revisionGuid] = files = new Dictionary<string, string>();
                files[relativePath.Replace('\\', '/')] = content;
            }
        }

        /// <summary>The result of a vault operation; null when the operation is not one of the vault's.</summary>
        private XElement HandleVault(string operation, string name, Func<string, string> arg, XElement request)
        {
            if (operation == "/vault/vault.asmx#GetItemRevisionDownloadUrls")
            {
                var guids = request.Element(XName.Get("revisionGuids", Ns))?.Elements().Select(e => e.Value) ?? Enumerable.Empty<string>();
                return Result(name, guids.Select(g => new XElement(XName.Get("string", Ns), Address + "/vault/download/" + g)));
            }

            if (operation == "/vault/vault.asmx#SoftDeleteItems")
            {
                var guids = new HashSet<string>(request.Element(XName.Get("itemGuids", Ns))?.Elements().Select(e => e.Value) ?? Enumerable.Empty<string>(),
                    StringComparer.OrdinalIgnoreCase);
                bool Trashed(XElement o) => guids.Contains((string)o.Element(XName.Get(o.Name.LocalName == "ALU_Item" ? "GUID" : "ItemGUID", Ns)) ?? "")
                    && (o.Name.LocalName == "ALU_Item" || o.Name.LocalName == "ALU_ItemRevision");
                lock (sync)
                {
                    trashedObjects.AddRange(vaultObjects.Where(Trashed));
                    vaultObjects.RemoveAll(o => Trashed(o));
                }
                return Result(name);
            }

            if (operation == "/vault/vault.asmx#RawSearchVault")
                return Result(name, RawSearch(request.Element(XName.Get("parameters", Ns))));

            if (operation == "/vault/vault.asmx#GetLifeCycleStateChanges")
            {
                bool Is(XElement o, string field, string value) => string.IsNullOrEmpty(value)
                    || string.Equals((string)o.Element(XName.Get(field, Ns)), value, StringComparison.OrdinalIgnoreCase);
                lock (sync)
                    return Result(name, vaultObjects.Where(o => o.Name.LocalName == "ALU_LifeCycleStateChange" && Is(o, "LifeCycleStageGUID", arg("stage"))
                        && Is(o, "ItemGUID", arg("item")) && Is(o, "ItemRevisionGUID", arg("version"))).Select(o => new XElement(o)).ToList());
            }

            if (!operation.StartsWith("/vault/vault.asmx#", StringComparison.Ordinal) || !VaultKinds.TryGetValue(name, out var kind))
                return null;

            var matches = Filter(arg("filter"));
            lock (sync)
            {
                var found = vaultObjects.Where(o => o.Name.LocalName == kind && matches(o)).Select(o => new XElement(o)).ToList();
                if (kind == "ALU_Item")
                {
                    foreach (var item in found)
                    {
                        var guid = (string)item.Element(XName.Get("GUID", Ns));
                        item.Add(new XElement(XName.Get("Revisions", Ns), vaultObjects.Where(o => o.Name.LocalName == "ALU_ItemRevision"
                            && string.Equals((string)o.Element(XName.Get("ItemGUID", Ns)), guid, StringComparison.OrdinalIgnoreCase))));
                    }
                }
                return Result(name, found);
            }
        }

        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>One page of the revisions the search condition selects, as found items.</summary>
        private IEnumerable<XElement> RawSearch(XElement parameters)
        {
            var condition = parameters.Element(XName.Get("Condition", Ns));
            var offset = (int?)parameters.Element(XName.Get("Offset", Ns)) ?? 0;
            var pageSize = (int?)parameters.Element(XName.Get("PageSize", Ns)) ?? 0;
            List<XElement> found;
            lock (sync)
                found = vaultObjects.Where(o => o.Name.LocalName == "ALU_ItemRevision" && Matches(condition, o)).ToList();
            var page = found.Skip(offset).Take(pageSize > 0 ? pageSize : found.Count);
            return new[]
            {
                new XElement(XName.Get("SearchItems", Ns), page.Select(o => new XElement(XName.Get("ALU_SearchItemBase", Ns),
                    new XAttribute(XNamespace.Xmlns + "v", Ns), new XAttribute(Xsi + "type", "v:ALU_SearchItem"),
                    new XElement(XName.Get("GUID", Ns), (string)o.Element(XName.Get("GUID", Ns))),
                    new XElement(XName.Get("HRID", Ns), (string)o.Element(XName.Get("HRID", Ns))),
                    new XElement(XName.Get("Parameters", Ns), o.Elements().Select(f => new XElement(XName.Get("string", Ns), f.Name.LocalName + "=" + f.Value))),
                    new XElement(XName.Get("TypedParameters", Ns), o.Elements().Select(f => new XElement(XName.Get("ALU_SearchItemParameter", Ns),
                        new XElement(XName.Get("ParamName", Ns), f.Name.LocalName),
                        new XElement(XName.Get("ParamValue", Ns), f.Value),
                        new XElement(XName.Get("ParamType", Ns), "String"))))))),
            };
        }

        private static bool Matches(XElement condition, XElement vaultObject)
        {
            if (condition == null)
                return true;
            string Field(XElement term) => (string)term?.Element(XName.Get("Field", Ns));
            string Value(XElement term) => (string)term?.Element(XName.Get("Value", Ns));
            IEnumerable<string> FieldValues(string field) =>
                vaultObject.Elements().Where(e => string.Equals(e.Name.LocalName, field, StringComparison.OrdinalIgnoreCase)).Select(e => e.Value);
            switch (((string)condition.Attribute(Xsi + "type"))?.Split(':').Last())
            {
                case "ALU_SearchConditionTerm":
                    return FieldValues(Field(condition)).Contains(Value(condition), StringComparer.OrdinalIgnoreCase);
                case "ALU_SearchConditionWildcardQuery":
                    var term = condition.Element(XName.Get("Term", Ns));
                    var pattern = "^" + Regex.Escape(Value(term) ?? "").Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
                    return FieldValues(Field(term)).Any(v => Regex.IsMatch(v, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline));
                case "ALU_SearchConditionBooleanQuery":
                    var clauses = condition.Element(XName.Get("Clauses", Ns))?.Elements()
                        .Select(c => ((string)c.Element(XName.Get("Occur", Ns)), Matches(c.Element(XName.Get("Condition", Ns)), vaultObject))).ToList()
                        ?? new List<(string, bool)>();
                    if (clauses.Any(c => c.Item1 == "MustNot" && c.Item2) || clauses.Any(c => c.Item1 == "Must" && !c.Item2))
                        return false;
                    return clauses.Any(c => c.Item1 == "Must") || !clauses.Any(c => c.Item1 == "Should") || clauses.Any(c => c.Item1 == "Should" && c.Item2);
                default:
                    throw new ArgumentException("Unsupported vault search condition: " + condition);
            }
        }

        private void HandleDownload(string revisionGuid, HttpListenerResponse response)
        {
            Dictionary<string, string> files;
            lock (sync)
            {
                if (!revisionFiles.TryGetValue(revisionGuid, out files))
                {
                    Write(response, 404, "text/plain", "No files for revision " + revisionGuid);
                    return;
                }
                files = new Dictionary<string, string>(files);
                Downloads++;
            }

            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                foreach (var file in files)
                {
                    using (var writer = new StreamWriter(archive.CreateEntry(file.Key).Open(), new UTF8Encoding(false)))
                        writer.Write(file.Value);
                }
            }
            response.StatusCode = 200;
            response.ContentType = "application/zip";
            response.ContentLength64 = zip.Length;
            zip.Position = 0;
            zip.CopyTo(response.OutputStream);
            response.OutputStream.Close();
        }

        /// <summary>Which objects a vault filter selects.</summary>
        private static Func<XElement, bool> Filter(string filter)
        {
            if (string.IsNullOrWhiteSpace(filter))
                return o => true;
            var match = Regex.Match(filter, @"^\s*(\w+)\s*(?:IN\s*\((.*)\)|=\s*('(?:[^']|'')*'))\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!match.Success)
                throw new ArgumentException("Unsupported vault filter: " + filter);
            var field = match.Groups[1].Value;
            var values = Regex.Matches(match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value, "'((?:[^']|'')*)'")
                .Cast<Match>().Select(m => m.Groups[1].Value.Replace("''", "'")).ToList();
            return o => o.Elements().Any(e => string.Equals(e.Name.LocalName, field, StringComparison.OrdinalIgnoreCase)
                && values.Contains(e.Value, StringComparer.OrdinalIgnoreCase));
        }

        private static XElement InServiceNamespace(XElement element) =>
            new XElement(XName.Get(element.Name.LocalName, Ns),
                element.HasElements ? (object)element.Elements().Select(InServiceNamespace) : element.Value);
    }
}
