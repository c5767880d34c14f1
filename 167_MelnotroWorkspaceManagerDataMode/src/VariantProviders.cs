/*
 * Keeps variant values as (variant name, value) items and includes a VHDL entity workspace object.
 * VariedValueList is a SortedList keyed by VariedValueItem, ordered by a shared comparer that
 * delegates to VariedValueItem.CompareTo: by name, then by value, both case-insensitive.
 * AddValueAndSort always stores 0 as the mapped value, so the key order is what matters.
 * VHDLEntity can be created blank for a document or copied with Replicate.
 */
using System;
using System.Collections.Generic;
using DXP;
using RT_Workspace;
using WS_Interfaces;
using RT_ApplicationInterface;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class VariedValueItem : AbstractObject
    {
        public string VariantName { get; }
        public string VariedValue { get; }

        public VariedValueItem(string aVariantName, string aVariedValue) : base(null)
        {
            VariantName = aVariantName;
            VariedValue = aVariedValue;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new VariedValueItemAdapter(this);
        }

        /// <summary>
        /// Example: ("A","x") against ("a","y") ties on name ignoring case, so the value comparison
        /// decides and returns a negative number.
        /// </summary>
        public int CompareTo(VariedValueItem aItem)
        {
            int result = String.Compare(VariantName, aItem.VariantName, StringComparison.OrdinalIgnoreCase);
            if (result == 0)
            {
                result = String.Compare(VariedValue, aItem.VariedValue, StringComparison.OrdinalIgnoreCase);
            }
            return result;
        }

        /// <summary>
        /// Matches an interface item through its DM_ accessors, ignoring case on both name and
        /// value.
        /// </summary>
        public bool IsEqualTo(IVariedValueItem aItem)
        {
            return StringUtils.SameText(VariantName, aItem.DM_VariantName()) && StringUtils.SameText(VariedValue, aItem.DM_VariedValue());
        }
    }

    internal class VariedValueList : SortedList<VariedValueItem, int>
    {
        private class ItemComparer : Comparer<VariedValueItem>
        {
            public override int Compare(VariedValueItem x, VariedValueItem y)
            {
                return x.CompareTo(y);
            }
        }
        /// <summary>
        /// One static comparer instance serves every list.
        /// </summary>
        static ItemComparer comparer = new ItemComparer();

        public VariedValueList() : base(comparer)
        {

        }

        /// <summary>
        /// Clears first and re-adds the same item instances, so both lists end up referencing
        /// shared VariedValueItem objects.
        /// </summary>
        public void Assign(VariedValueList aList)
        {
            Clear();
            foreach (var pair in aList)
            {
                base.Add(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// SortedList.Add throws ArgumentException if an item with the same name and value
        /// (ignoring case) is already present.
        /// </summary>
        public void AddValueAndSort(string aVariantName, string aVariedValue)
        {
            VariedValueItem vvItem = new VariedValueItem(aVariantName, aVariedValue);
            Add(vvItem, 0);
        }
    }

    internal class VHDLEntity : Connective
    {
        public string Name { get; private set; }

        public string PhysicalName { get; private set; }

        public VHDLEntity(Connective aDocument) : base(aDocument)
        {
            ObjectKind = TWorkspaceObjectId.eIdVHDLEntity;
            Name = string.Empty;
            PhysicalName = string.Empty;
        }

        /// <summary>
        /// This constructor leaves Name and PhysicalName at null, whereas the single-argument one
        /// sets them to empty strings.
        /// </summary>
        public VHDLEntity(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
            ObjectKind = TWorkspaceObjectId.eIdVHDLEntity;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new VHDLEntityAdapter(this);
        }

        /// <summary>
        /// Returns a blank entity for the given document; no fields are copied from this one.
        /// </summary>
        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new VHDLEntity(aDocument);
        }

        /// <summary>
        /// The object initializer can set Name and PhysicalName because their private setters are
        /// accessible inside the class.
        /// </summary>
        public VHDLEntity Replicate(Connective aDocument)
        {
            return new VHDLEntity(aDocument)
            {
                Name = this.Name,
                PhysicalName = this.PhysicalName,
                Location = this.Location
            };
        }
    }
}
