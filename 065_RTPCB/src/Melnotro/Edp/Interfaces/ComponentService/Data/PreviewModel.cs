using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Melnotro.Edp.Interfaces.ComponentService.Data
{
    public abstract class PreviewModel
    {
        public string Guid { get; private set; }
        public string Description { get; set; }
        public string Name { get; private set; }
        public Lazy<Task<string>> Pattern { get; private set; }
        public Lazy<Task<string>> FilePath { get; private set; }

        protected PreviewModel(string guid, string name, string description, Lazy<Task<string>> pattern,
            Lazy<Task<string>> filePath)
        {
            this.Guid = guid;
            this.Name = name;
            this.Description = description;
            this.Pattern = pattern;
            this.FilePath = filePath;
            this.PartNumber = 1;
            this.DisplayName = this.Name;
       }

        public bool IsDefault { get; set; }
        public string DisplayName { get; private set; }
        public int PartNumber { get; private set; }

        /// <summary>
        /// The clone is shallow and shares the same Pattern and FilePath Lazy objects, so their
        /// tasks run once for all parts. partNumber is a 0-based index while PartNumber is 1-based:
        /// index 0 gives PartNumber 1 and " Part A".
        /// </summary>
        private PreviewModel Clone(int partNumber)
        {
            var clone = (PreviewModel) this.MemberwiseClone();
            clone.PartNumber = partNumber + 1;
            clone.DisplayName = this.GeneratePartName(this.Name, partNumber);
            return clone;
        }

        /// <summary>
        /// Generate a part name like Cap Part A, Cap Part B, etc.
        /// based on the part number.
        /// </summary>
        /// <param name="name">The base part name.</param>
        /// <param name="number">The part number.</param>
        /// <returns>The new part name.</returns>
        private string GeneratePartName(string name, int number)
        {
            var sb = new StringBuilder(name);

            // preppend the part name with " Part A" to indicate a new
            // group of pins or pads in the footprint
            sb.Append(" Part ");

            // Each letter is inserted at this same position, so higher-order letters end up in
            // front. Example: 2 gives "C"; 26 gives 'A' then 'B', so "BA"; 27 gives "BB".
            var loc = sb.Length;

            // Loop goes through at least once, therefore, it's a do-while and not a while
            do
            {
                // the modulus operator gives the next character in "A" -> "Z" order.
                var next = number % 26;
                sb.Insert(loc, (char) ( 65 + next ));

                number /= 26;
            } while (number > 0);

            return sb.ToString();
        }

        public IEnumerable<PreviewModel> CreateParts(int count)
        {
            // A count below 2 yields this model unchanged, with PartNumber 1 and DisplayName equal
            // to Name. The clones are created again each time the result is enumerated.
            return count < 2 ? new[] {this} : Enumerable.Range(0, count).Select(this.Clone);
        }
    }
}
