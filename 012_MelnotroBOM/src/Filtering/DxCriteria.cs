/*
 * Holds a tree of filter criteria and serializes it in a binary layout. DxCriteriaV1 owns a root
 * list: Read builds a new instance and fills that root from a BinaryReader, and Write emits the
 * root's children. Each node is either a list, with a boolean operator and child nodes, or a
 * single item with display text, id, operator and value. ReadItem reads the fields in exactly the
 * order the WriteData overrides write them, so the reader and the writers must be changed
 * together.
 */
using System.IO;

namespace Melnotro.BOM.Filtering
{
    internal sealed class DxCriteriaV1
    {
        /// <summary>
        /// The top-level list. Its own IsNot and BoolOperator are never written, so after Read they
        /// are always false and And, through Clear.
        /// </summary>
        public DxCriteriaItemList Root { get; }

        public DxCriteriaV1() : this(new DxCriteriaItemList())
        {
        }

        public DxCriteriaV1(DxCriteriaItemList root)
        {
            Root = root;
        }

        public static DxCriteriaV1 Read(BinaryReader reader)
        {
            var criteria = new DxCriteriaV1();
            criteria.ReadData(reader);
            return criteria;
        }

        public void Write(BinaryWriter writer)
        {
            WriteData(writer);
        }

        private void Clear()
        {
            Root.Clear();
            Root.IsNot = false;
            Root.BoolOperator = DxBoolOperator.And;
        }

        private void ReadData(BinaryReader reader)
        {
            Clear();
            // The root is stored as an Int32 child count followed by that many items, with no flag
            // or operator header for the root itself.
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                ReadItem(reader, Root);
            }
        }

        private void WriteData(BinaryWriter writer)
        {
            writer.Write(Root.Items.Count);
            foreach (var item in Root.Items)
            {
                item.WriteData(writer);
            }
        }

        private void ReadItem(BinaryReader reader, DxCriteriaItemList itemList)
        {
            // Each item starts with two flags, list or not and negated or not, written by
            // DxCustomCriteriaItem.WriteData.
            bool isList = reader.ReadBoolean();
            bool isNot = reader.ReadBoolean();

            DxCustomCriteriaItem item;
            if (isList)
            {
                // A list continues with its operator as one byte, an Int32 child count and the
                // children, which are read recursively. The sublist is attached to its parent
                // before its children are read.
                var boolOp = (DxBoolOperator)reader.ReadByte();
                var subList = itemList.AddList(boolOp);
                item = subList;
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    ReadItem(reader, subList);
                }
            }
            else
            {
                // A leaf item continues with display text, id, a one-byte operator and a tagged
                // value, in that order.
                string displayValue = DxUtils.ReadString(reader);
                string id = DxUtils.ReadString(reader);
                var oper = (DxOperatorType)reader.ReadByte();
                object value = DxUtils.ReadVariant(reader);
                item = itemList.AddItem(id, oper, value, displayValue);
            }
            // IsNot is set after construction because AddItem and AddList take no negation flag.
            item.IsNot = isNot;
            item.ReadData(reader);
        }
    }

    internal abstract class DxCustomCriteriaItem
    {
        public abstract bool IsItemList { get; }

        public bool IsNot { get; set; }

        /// <summary>
        /// ReadItem calls this after the common fields have been read; the base version reads
        /// nothing, so the stream position is unchanged.
        /// </summary>
        public virtual void ReadData(BinaryReader reader)
        {
        }

        /// <summary>
        /// Writes the two header flags that ReadItem reads first; each override calls this before
        /// writing its own fields.
        /// </summary>
        public virtual void WriteData(BinaryWriter writer)
        {
            writer.Write(IsItemList);
            writer.Write(IsNot);
        }
    }

    internal sealed class DxCriteriaItemList : DxCustomCriteriaItem
    {
        public DxCriteriaItemList() : this(DxBoolOperator.And)
        {
        }

        public System.Collections.Generic.List<DxCustomCriteriaItem> Items { get; } = new();

        public DxCriteriaItemList(DxBoolOperator boolOperator)
        {
            BoolOperator = boolOperator;
        }

        public override bool IsItemList => true;

        public DxBoolOperator BoolOperator { get; set; }

        public DxCriteriaItem AddItem(string id, DxOperatorType oper, object value, string displayValue)
        {
            var item = new DxCriteriaItem(displayValue, id, oper, value);
            Items.Add(item);
            return item;
        }

        public DxCriteriaItemList AddList(DxBoolOperator boolOperator)
        {
            var subList = new DxCriteriaItemList(boolOperator);
            Items.Add(subList);
            return subList;
        }

        public void Clear()
        {
            Items.Clear();
        }

        public override void WriteData(BinaryWriter writer)
        {
            base.WriteData(writer);
            // The operator is stored as a single byte, matching the ReadByte cast in ReadItem.
            writer.Write((byte)BoolOperator);
            writer.Write(Items.Count);
            foreach (var item in Items)
            {
                item.WriteData(writer);
            }
        }
    }

    internal sealed class DxCriteriaItem : DxCustomCriteriaItem
    {
        public DxCriteriaItem(string displayValue, string id, DxOperatorType oper, object value)
        {
            DisplayValue = displayValue;
            Id = id;
            Operator = oper;
            Value = value;
        }

        public override bool IsItemList => false;

        public string DisplayValue { get; set; }
        public string Id { get; set; }
        public DxOperatorType Operator { get; set; }
        public object Value { get; set; }

        public override void WriteData(BinaryWriter writer)
        {
            base.WriteData(writer);
            DxUtils.WriteString(writer, DisplayValue);
            DxUtils.WriteString(writer, Id);
            writer.Write((byte)Operator);
            DxUtils.WriteVariant(writer, Value);
        }
    }
}
