using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Melnotro.BOM.Repository;

namespace Melnotro.BOM
{
    /// <summary>
    /// How a design component is matched to its catalog item and to its variations.
    /// </summary>
    public static class ComponentIdentityExtensions
    {
        /// <summary>
        /// True when the component has variations (it is varied in some variant).
        /// </summary>
        public static bool LinkedToVariations(this IBomRepositoryComponent component) => component.HasVariations;

        /// <summary>
        /// The catalog item a component belongs to: its vault item and revision when it is linked to
        /// a vault, else its design item in its library. Case does not matter.
        /// </summary>
        public static string GetCatalogItemUniqueId(this IBomRepositoryComponent component)
        {
            var parts = component.LinkedToVault()
                ? new[] { component.VaultGuid, component.ItemGuid, component.RevisionGuid }
                : new[] { component.LibraryIdentifier, component.DesignItemId };
            return string.Join("|", parts.Select(part => (part ?? string.Empty).ToUpperInvariant()));
        }

        /// <summary>
        /// A hash of the values of the named parameters (in the order given), so components with the
        /// same catalog item but different values of those parameters land in different items.
        /// </summary>
        public static string GetSelectedParametersHash(this IBomRepositoryComponent component, IEnumerable<string> parameterNames)
        {
            var text = new StringBuilder();
            foreach (var name in parameterNames ?? Enumerable.Empty<string>())
            {
                text.Append(name).Append('=').Append(component.Parameters.GetParameterValue(name, string.Empty)).Append('\n');
            }
            using (var md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()))).Replace("-", string.Empty);
            }
        }
    }
}
