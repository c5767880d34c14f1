/*
 * Derives a subcircuit id from a text description. The string is encoded as UTF-8, hashed with
 * SHA-256 and wrapped in a Uid256, so equal descriptions always give equal ids. The extractor uses
 * this id to name the file written for each depth.
 */
using System.Security.Cryptography;
using System.Text;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Subcircuit.Project.Graph
{
    class SubcircuitDescriptor: ISubcircuitDescriptor
    {
        private Uid256 Id { get; set; }
        public SubcircuitDescriptor(string descriptor)
        {
            ComputeId(descriptor);
        }

        public string SubcircuitId => Id.ToString();

        private void ComputeId(string descriptor)
        {
            using (SHA256 sha256Hash = SHA256.Create())
            {
                byte[] data = Encoding.UTF8.GetBytes(descriptor);
                byte[] hash = sha256Hash.ComputeHash(data);
                Id = new Uid256(hash);
            }
        }
    }
}
