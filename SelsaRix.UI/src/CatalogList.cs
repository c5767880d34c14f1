using System.Collections.Generic;
using System.Linq;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.GarmeTia;

namespace SelsaRix.UI
{
    /// <summary>
    /// The catalogs a user can pick in the catalog dialogs: those of the account that the user may
    /// write to (permission 7), as name/id pairs ordered by name.
    /// </summary>
    internal static class CatalogList
    {
        private const int WritePermission = 7;

        public static List<NameValuePair<string>> Load(SelsaRixWebService api)
        {
            return api.GetCatalogList()
                .Where(c => c.Permission == WritePermission)
                .Select(c => new NameValuePair<string>(c.Name, c.Id))
                .OrderBy(c => c.Name)
                .ToList();
        }

        /// <summary>
        /// The index of the catalog with id <paramref name="id"/>, else of the one named
        /// <paramref name="name"/>, else 0 (the first), or -1 for an empty list.
        /// </summary>
        public static int IndexOf(List<NameValuePair<string>> catalogs, string id, string name)
        {
            var index = string.IsNullOrEmpty(id) ? -1 : catalogs.FindIndex(c => c.Value == id);
            if (index < 0 && !string.IsNullOrEmpty(name))
                index = catalogs.FindIndex(c => c.Name == name);
            return index < 0 && catalogs.Count > 0 ? 0 : index;
        }
    }
}
