/*
 * Gathers cached model text for a list of requested cache locations by reading the cache XML
 * straight from a document's parameters, without using the in-memory CacheFrame objects. Each
 * parameter whose name starts with the cache parameter name is parsed and indexed by its
 * DocumentId. Each requested location is then resolved to a frame and a model, and that model's
 * dependencies are followed recursively. Texts are grouped by lowercased model name, with
 * duplicates dropped under ModelTextEquals, and are joined with surrounding newlines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace SimModelCache
{
    public class DM_DocumentCache
    {
        private static void CollectCachedModels(
            XElement documentCache, string documentId, string frameNumber, string modelName, HashSet<string> alreadyProcessed,
            Dictionary<string, List<string>> result)
        {
            // The key document\frame\lowercased name stops the same model from being visited
            // twice, so dependency cycles end.
            string cacheLocKey = documentId + Consts.CacheLocationSplitSymbol + frameNumber + Consts.CacheLocationSplitSymbol + modelName.ToLower();
            if (alreadyProcessed.Contains(cacheLocKey))
            {
                return;
            }
            // Frames are matched by the Number attribute as a string, so "05" does not match "5".
            // A missing frame or model returns without marking the key as processed.
            XElement cacheFrameXml = documentCache.Elements(Consts.CacheTag_CacheFrame).Where(elem => (string)elem.Attribute(Consts.CacheAttribute_Number) == frameNumber).FirstOrDefault();
            if (cacheFrameXml == null)
            {
                return;
            }
            XElement modelXml = cacheFrameXml.Elements(Consts.CacheTag_Model).Where(
                elem => string.Equals(modelName, (string)elem.Attribute(Consts.CacheAttribute_Name), StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (modelXml == null)
            {
                return;
            }
            string text = modelXml.Element(Consts.CacheTag_Text).Value;

            // Add model text to tracked text blocks
            result.TryGetValue(modelName.ToLower(), out List<string> textList);
            if (textList == null)
            {
                textList = new List<string>();
                result.Add(modelName.ToLower(), textList);
            }
            // Add model only it is differs from previously tracked blocks
            bool alreadyExists = false;
            // One name can carry different texts from different frames; each distinct text is kept
            // once.
            foreach (string item in textList)
            {
                if (CacheFrame.ModelTextEquals(item, text))
                {
                    alreadyExists = true;
                    break;
                }
            }
            if (!alreadyExists)
            {
                textList.Add(text);
            }

            alreadyProcessed.Add(cacheLocKey);

            // Iterate dependencies
            foreach (XElement dependency in modelXml.Elements(Consts.CacheTag_Dependency))
            {
                // Dependencies are resolved within the same document cache. Entries without a
                // separator are skipped.
                if (CacheManager.ParseCacheDependencyLocation(dependency.Value, out string depName, out string depFrameNumberStr))
                {
                    CollectCachedModels(documentCache, documentId, depFrameNumberStr, depName, alreadyProcessed, result);
                }
            }
        }

        public static string GetCachedModels(RT_Workspace.IDocument doc, List<string> requestedModels)
        {
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();

            Dictionary<string, XElement> cacheCache = new Dictionary<string, XElement>();
            for (int i = 0; i < doc.DM_ParameterCount(); i++)
            {
                RT_Workspace.IParameter param = doc.DM_Parameters(i);
                // A prefix match is needed because each parameter name ends with its document's
                // unique id.
                if (param.DM_Name().StartsWith(Consts.CacheParamName))
                {
                    try
                    {
                        // Only malformed XML is skipped here.
                        XElement cacheXml = XElement.Parse(param.DM_Value());
                        cacheCache.Add(cacheXml.Element(Consts.CacheTag_DocumentId).Value, cacheXml);
                    }
                    catch (System.Xml.XmlException)
                    {
                        // Ignore invalid cache
                    }
                }
            }

            HashSet<string> alreadyProcessed = new HashSet<string>();
            foreach (string cacheLoc in requestedModels)
            {
                string[] parts = cacheLoc.Split(Consts.CacheLocationSplitSymbol);
                // A location needs at least a prefix, document id, frame and name. The prefix
                // itself is not checked.
                if (parts.Length < 4)
                {
                    continue;
                }
                string documentId = parts[1];
                string frameNumber = parts[2];
                // The name is everything after the third separator, so
                // "document_sim_cache\D1\2\lib\m" gives "lib\m".
                string modelName = cacheLoc.Substring(parts[0].Length + 1 + parts[1].Length + 1 + parts[2].Length + 1);
                // Locations whose document has no parsed cache are ignored.
                if (cacheCache.TryGetValue(documentId, out XElement documentCache))
                {
                    CollectCachedModels(documentCache, documentId, frameNumber, modelName, alreadyProcessed, result);
                }
            }

            StringBuilder sb = new StringBuilder();
            // Each text is wrapped in newlines so the blocks stay on separate lines. An empty
            // result gives an empty string.
            foreach (var resultEntry in result)
            {
                foreach (string text in resultEntry.Value)
                {
                    sb.Append(Environment.NewLine);
                    sb.Append(text);
                    sb.Append(Environment.NewLine);
                }
            }
            return sb.ToString();
        }
    }
}
