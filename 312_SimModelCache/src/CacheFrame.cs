/*
 * Keeps one numbered group of cached simulation models in memory, keyed by lowercased name, and
 * copies each new model into an XML record stored in a hidden system parameter on the schematic
 * document. A frame is built either empty from a number or from a CacheFrame XML element. AddModel
 * writes a model to the XML text first and then to the dictionary. FindModel checks a requested
 * model against the cached one. The InUse flags support a cycle of clearing every flag, then
 * checking, listing or removing the models whose flag is still false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SimModelCache
{
    internal class CacheFrame
    {
        /// <summary>
        /// Keys are lowercased model names, so "R1" and "r1" share one entry. Dictionary.Add throws
        /// on a repeated key, both when loading XML and in AddModel.
        /// </summary>
        private readonly Dictionary<string, ModelInfo> models = new Dictionary<string, ModelInfo>();
        public int Number { get; private set; }
        public int ModelsCount => models.Count;

        public CacheFrame(int number)
        {
            Number = number;
        }

        public CacheFrame(XElement xml)
        {
            // The cast is to a non-nullable int, so a CacheFrame element without a Number
            // attribute makes it throw.
            Number = (int)xml.Attribute(Consts.CacheAttribute_Number);
            foreach (XElement modelXml in xml.Elements(Consts.CacheTag_Model))
            {
                string name = (string)modelXml.Attribute(Consts.CacheAttribute_Name);
                string kind = (string)modelXml.Attribute(Consts.CacheAttribute_Kind);
                // Every Model element needs a Text child; without one, Element returns null and
                // reading Value throws.
                string text = modelXml.Element(Consts.CacheTag_Text).Value;
                List<string> dependencies = new List<string>();
                foreach (XElement depXml in modelXml.Elements(Consts.CacheTag_Dependency))
                {
                    dependencies.Add(depXml.Value);
                }
                models.Add(name.ToLower(), new ModelInfo { Name = name, Kind = kind, Text = text, Dependencies = dependencies });
            }
        }

        /// <summary>
        /// Compares case-insensitively with the invariant culture, and skips a '\r' only where the
        /// two strings differ at that point. For "A\r\nb" against "a\nB": 'A' matches 'a', then
        /// '\r' meets '\n', so left skips its '\r', and the rest matches, giving true. A '\r' that
        /// faces a '\r' is consumed on both sides.
        /// </summary>
        public static bool ModelTextEquals(string left, string right)
        {
            int l = 0;
            int r = 0;
            while (l < left.Length && r < right.Length)
            {
                if (char.ToLower(left[l], CultureInfo.InvariantCulture) != char.ToLower(right[r], CultureInfo.InvariantCulture))
                {
                    // The characters differ here, so at most one side can be '\r'. Any other
                    // mismatch is a real difference.
                    if (left[l] == '\r')
                    {
                        l++;
                        continue;
                    }
                    if (right[r] == '\r')
                    {
                        r++;
                        continue;
                    }
                    return false;
                }
                l++;
                r++;
            }
            // Trailing carriage returns are ignored too, so "x\r" equals "x". Both indexes must
            // then reach the end, so a string that is only a prefix of the other still fails.
            while (l < left.Length && left[l] == '\r')
            {
                l++;
            }
            while (r < right.Length && right[r] == '\r')
            {
                r++;
            }
            return l == left.Length && r == right.Length;
        }

        /// <summary>
        /// Finds the document's cache parameter or creates one: hidden, read-only at system level,
        /// and named CacheParamName plus the document's unique id. The existing text is parsed; if
        /// parsing fails, a fresh root is built and the previous contents are overwritten. The
        /// whole root is then written back to the parameter text before the in-memory entry is
        /// added.
        /// </summary>
        public void AddModel(string name, string kind, string text, HashSet<string> dependencies, Rt_Schematic.ISch_Document doc)
        {
            XElement cacheRootXml = null;
            var cacheParam = DocumentCache.GetCacheParam(doc);
            if (cacheParam == null)
            {
                // Create cache parameter
                cacheParam = CacheManager.Instance.SchServer.SchObjectFactory(Rt_Schematic.TObjectId.eParameter, Rt_Schematic.TObjectCreationMode.eCreate_Default) as Rt_Schematic.ISch_Parameter;
                string uniqueId = doc.GetState_UniqueId();
                cacheParam.SetState_Name(Consts.CacheParamName + uniqueId);
                cacheParam.SetState_ReadOnlyState(Rt_Schematic.TParameter_ReadOnlyState.proREADONLYSTATE_SYSTEM);
                cacheParam.SetState_IsHidden(true);
                doc.AddSchObject(cacheParam);
            }
            else
            {
                // Load existing cache
                // Try to parse current cache text; if it fails start from scratch
                try
                {
                    cacheRootXml = XElement.Parse(cacheParam.GetState_Text());
                }
                catch (Exception)
                {
                    // Ignore
                }
            }
            // Reached for a newly created parameter or unparsable text. The DocumentId element is
            // what DM_DocumentCache.GetCachedModels uses to index caches by document.
            if (cacheRootXml == null)
            {
                // Make new root XML record
                // Save current document id
                string uniqueId = doc.GetState_UniqueId();
                cacheRootXml = new XElement(Consts.CacheTag_Root);
                XElement cacheIdXml = new XElement(Consts.CacheTag_DocumentId, uniqueId);
                cacheRootXml.AddFirst(cacheIdXml);
            }

            // Create XML with model
            // Find or create cache frame record
            XElement cacheFrameXml = cacheRootXml.Elements(Consts.CacheTag_CacheFrame).Where(elem => (int)elem.Attribute(Consts.CacheAttribute_Number) == Number).FirstOrDefault();
            if (cacheFrameXml == null)
            {
                cacheFrameXml = new XElement(Consts.CacheTag_CacheFrame);
                cacheFrameXml.Add(new XAttribute(Consts.CacheAttribute_Number, Number));
                cacheRootXml.Add(cacheFrameXml);
            }
            XElement modelXml = new XElement(Consts.CacheTag_Model);
            // The XML keeps the lowercased name, while the in-memory ModelInfo keeps the caller's
            // casing. A frame reloaded from XML therefore has a lowercase Name.
            modelXml.Add(new XAttribute(Consts.CacheAttribute_Name, name.ToLower()));
            modelXml.Add(new XAttribute(Consts.CacheAttribute_Kind, kind));
            modelXml.Add(new XElement(Consts.CacheTag_Text, text));
            foreach (string dependency in dependencies)
            {
                modelXml.Add(new XElement(Consts.CacheTag_Dependency, dependency));
            }

            cacheFrameXml.Add(modelXml);

            // Sends a begin-modify message before the text changes, but only if no parameter is
            // already being modified. CacheManager.FinishUpdateDocumentCache sends the matching
            // end message.
            CacheManager.Instance.StartUpdateDocumentCache(cacheParam);
            cacheParam.SetState_Text(cacheRootXml.ToString());

            // Update cached frame info
            models.Add(name.ToLower(), new ModelInfo { Name = name, Kind = kind, Text = text, Dependencies = dependencies.ToList() });
        }

        public enum FindInCacheResult
        {
            Found,
            FoundDifferent,
            NotFound
        }

        /// <summary>
        /// Looks the model up by lowercased name. Found requires the text to be equal under
        /// ModelTextEquals, the same dependency count, and every cached dependency to be in the
        /// requested set. For example, cached {a,b} against requested {a,c} gives FoundDifferent.
        /// </summary>
        public FindInCacheResult FindModel(string name, string text, HashSet<string> dependencies)
        {
            if (models.TryGetValue(name.ToLower(), out ModelInfo info))
            {
                if (!ModelTextEquals(info.Text, text) ||
                    info.Dependencies.Count != dependencies.Count ||
                    !info.Dependencies.TrueForAll(dependencies.Contains))
                {
                    return FindInCacheResult.FoundDifferent;
                }
                return FindInCacheResult.Found;
            }
            return FindInCacheResult.NotFound;
        }

        /// <summary>
        /// Clears InUse on every model. HasUnusedModels, GetUnusedModels and RemoveUnusedModels
        /// then act on whatever is still false.
        /// </summary>
        public void MarkAllModelsUnused()
        {
            foreach (var model in models.Values)
            {
                model.InUse = false;
            }
        }

        public bool HasUnusedModels()
        {
            return models.Any(x => !x.Value.InUse);
        }

        public IEnumerable<ModelInfo> GetUnusedModels()
        {
            // The query is deferred, so it reads the flags when it is enumerated. Enumerating it
            // after RemoveUnusedModels yields nothing.
            return models.Where(x => !x.Value.InUse).Select(x => x.Value);
        }

        /// <summary>
        /// Unlike FindModel, this does not lowercase the name, so the caller must pass the key
        /// already in lowercase.
        /// </summary>
        internal ModelInfo GetModel(string nameLowercase)
        {
            if (models.TryGetValue(nameLowercase, out ModelInfo cachedModel))
            {
                return cachedModel;
            }
            return null;
        }

        public void RemoveUnusedModels()
        {
            // ToList takes a snapshot of the keys so the dictionary can be changed while looping.
            // Only the in-memory entries are removed; the XML parameter text is not touched here.
            foreach (string name in models.Where(x => !x.Value.InUse).Select(x => x.Key).ToList())
            {
                models.Remove(name);
            }
        }
    }
}
