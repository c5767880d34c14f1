/*
 * Builds a preview model from a vault item revision, taking the GUID and description from the
 * revision. The name is the revision's comment, or its HRID when the comment is null or empty. The
 * pattern is an already-completed task holding that same name, while the file-path task comes from
 * the caller.
 */
using System;
using Rt_EDMS;
using System.Threading.Tasks;

namespace Melnotro.Edp.Interfaces.ComponentService.Data
{
    /// <summary>
    /// Model for a vault component from an EDMS revision model.
    /// </summary>
    public class PreviewModelVault : PreviewModel
    {
        private static Lazy<Task<string>> PatterFromName(string name)
        {
            return new Lazy<Task<string>>(() => Task.FromResult(name));
        }

        private static string GetName(IULB_ItemRevision revision)
        {
            var name = revision.GetComment();
            return string.IsNullOrEmpty(name) ? revision.GetHRID() : name;
        }

        public PreviewModelVault(IULB_ItemRevision revision, Lazy<Task<string>> path):base(revision.GetGUID(), GetName(revision), revision.GetDescription(), 
            // Resolve patter from vault synchronously 
            PatterFromName(GetName(revision)),
            path)
        {
        }
    }
}
