/*
 * Keeps a per-key history of comment strings as registry values named with a prefix and a numeric
 * ID, under the client's application key plus "Forms". GetAll reads and parses those values, and
 * Save removes a matching duplicate, trims the list when it is full, and writes the new item under
 * the next free ID. Repeating an existing comment moves it to the newest ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces.History;
using Melnotro.VersionControl.Contracts.Models.History;
using RT_ClientServerInterface;

namespace Melnotro.VersionControl.DomainServices.History
{
    public class CommentHistoryService : ICommentHistoryService
    {
        private readonly IRegistryService registryService;
        private const string HistoryCommentPrefix = "HistoryComment";

        public CommentHistoryService(IRegistryService registryService, IClient client)
        {
            this.registryService = registryService;

            string melnotroStudioPath = client.GetClientAPI()?.SpecialKey_SoftwareMelnotroAppDXP();
            this.registryService.RootSubKey = Path.Combine(melnotroStudioPath, "Forms");
        }

        /// <summary>
        /// At most one value is removed per Save, so the cap holds only while the stored count
        /// stays within this limit.
        /// </summary>
        public int MaxSize => 50;

        public IEnumerable<ICommentHistoryItem> GetAll(string key)
        {
            IEnumerable<RegistryValue> values = registryService.GetRegistryValues(key);
            foreach (RegistryValue value in values)
            {
                // Only names such as HistoryComment12 with a numeric suffix and a string value are
                // returned; here the ID is 12.
                if (value.Name.StartsWith(HistoryCommentPrefix, StringComparison.CurrentCultureIgnoreCase) &&
                    int.TryParse(value.Name.Substring(HistoryCommentPrefix.Length), out var parsedId) &&
                    value.Value is string fullItemValue) 
                {
                    yield return new CommentHistoryItem(parsedId, value.Name, fullItemValue);
                }
            }
        }

        public void Save(ICommentHistoryItem item, string key)
        {
            List<ICommentHistoryItem> values = GetAll(key).ToList();

            // The next ID is one above the highest ID read, so it is computed before any removal.
            // Example: IDs 3, 7 and 9 give 10; an empty history gives 1.
            int maxId = values.Any() ? values.Max(x => x.ID) + 1 : 1;

            // Duplicate comments are found ignoring case, and the old entry is removed before the
            // count is checked.
            ICommentHistoryItem existingItem = values.FirstOrDefault(x => string.Equals(x.Value, item.Value, StringComparison.OrdinalIgnoreCase));
            
            if (existingItem != null)
            {
                registryService.RemoveValue(key, existingItem.FullName);
                values.Remove(existingItem);
            }

            // With 50 items left, the first value in registry enumeration order is removed and the
            // new item is written after it.
            if (values.Count() >= MaxSize)
            {
                registryService.RemoveValue(key, values.First().FullName);
            }
            
            // The item passed in is changed in place, so the caller sees its new ID and value
            // name.
            item.ID = maxId;
            item.FullName = HistoryCommentPrefix + maxId;

            registryService.AddValue(key, item.FullName, item.Value);
        }
    }
}
