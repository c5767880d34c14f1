using System;
using System.Collections.Generic;
using System.Linq;

namespace EDIF
{
    /// <summary>
    /// A node of an S-expression file as the reader builds it: its values (the first is its name)
    /// and its child nodes; Tag is the line the node opens on (the root's: the file's line count).
    /// </summary>
    class EDIFNode
    {
        private static readonly List<EDIFNode> EmptyList = new List<EDIFNode>();
        private List<string> values;
        private List<EDIFNode> childs;

        public EDIFNode()
        {
        }

        public EDIFNode(int tag)
        {
            Tag = tag;
        }

        public int Tag { get; set; }

        public EDIFNode Parent { get; private set; }

        public string Name => ValueCount > 0 ? values[0] : null;

        public int ValueCount => values?.Count ?? 0;

        public List<EDIFNode> Childs => childs ?? EmptyList;

        public int ChildCount => childs?.Count ?? 0;

        /// <summary>
        /// A node without a name cannot be matched: it is a fault of the file.
        /// </summary>
        public bool NameIs(string name)
        {
            if (string.IsNullOrEmpty(Name))
                throw new SDKImporter.KiCad.KiCadException(string.Format("Unrecognized node name at line {0}.", Tag));
            return Name.Equals(name, StringComparison.OrdinalIgnoreCase);
        }

        public bool NameIn(params string[] names) => names.Any(NameIs);

        public void CheckName(params string[] names)
        {
            if (!NameIn(names))
                throw new SDKImporter.KiCad.KiCadException(string.Format("Incorrect node name: {0}. Expected: {1}.", Name, string.Join(", ", names)));
        }

        public void AddValue(string value)
        {
            (values ??= new List<string>()).Add(value);
        }

        public string GetValue(int valueIndex) => valueIndex < ValueCount ? values[valueIndex] : null;

        public int? GetValueInt(int valueIndex) => int.TryParse(GetValue(valueIndex), out int value) ? value : null;

        public EDIFNode AddChild(int tag)
        {
            var child = new EDIFNode(tag) { Parent = this };
            (childs ??= new List<EDIFNode>()).Add(child);
            return child;
        }

        public IEnumerable<EDIFNode> FindChildrenByName(string name) => Childs.Where(child => child.NameIs(name));

        public delegate void IterateNodeValuesDelegate(EDIFNode node, string value);

        public void IterateValues(IterateNodeValuesDelegate dlg)
        {
            foreach (var value in values ?? new List<string>())
                dlg(this, value);
        }

        public delegate void IterateNodeChildsDelegate(EDIFNode node, EDIFNode child);

        public void IterateChilds(IterateNodeChildsDelegate dlg)
        {
            foreach (var child in Childs)
                dlg(this, child);
        }

        public override string ToString() => Name;
    }
}
