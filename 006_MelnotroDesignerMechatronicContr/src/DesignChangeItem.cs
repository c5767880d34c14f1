/*
 * Describes one detected design change: the object and component it concerns, its change type,
 * subtype and object type, a forbidden flag and a warning for display, and the old and new values.
 * Clone makes a separate item that can be edited while still sharing the referenced board object.
 * ToString builds a one-line summary.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class DesignChangeItem
    {
        public string ComponentId { set; get; }

        public string ObjectDesignator { get; set; }

        public string VariantName { get; set; }

        public string AssociatedComponentDesignator { get; set; }

        public string ComponentTypeId { get; set; }

        public string BoardOutlineChangeDetails { get; set; }

        public string HRID { get; set; }

        public BoardObject BoardObject { get; set; }

        /// <summary>
        /// Not copied by Clone.
        /// </summary>
        public IMbaObject MbaObject { get; set; }

        public BoardComponentType BoardComponentType { get; set; }

        public DataChangeType ChangeType { get; set; }

        public DataChangeSubType ChangeSubType { get; set; }

        public DataChangeObjectType ObjectType { get; set; }

        public string ObjectTypeString { get; set; }

        public bool AcceptForbidden { get; set; }
        /// <summary>
        ///  warning message is displayed on change Preview panel. 
        /// For example in case if selection change is not accepted.
        /// </summary>
        public string WarningMessage { get; set; }
        public bool ShowSourcePreview { get; set; }

        public string UniqueID { get; set; }

        /// <summary>
        /// Clone copies this only through ICloneable. Any other non-null value makes Clone throw an
        /// InvalidCastException.
        /// </summary>
        public object OldObject { get; set; }

        public object NewObject { get; set; }

        /// <summary>
        /// Copies the strings, flags and enums and shares the BoardObject reference. Only OldObject
        /// and NewObject are cloned, and a null one stays null.
        /// </summary>
        public DesignChangeItem Clone()
        {
            return new DesignChangeItem()
            {
                ComponentId = this.ComponentId,
                ObjectDesignator = this.ObjectDesignator,
                AssociatedComponentDesignator = AssociatedComponentDesignator,
                BoardObject = this.BoardObject,
                ChangeType = this.ChangeType,
                ChangeSubType = this.ChangeSubType,
                ObjectType = this.ObjectType,
                ComponentTypeId = ComponentTypeId,
                BoardOutlineChangeDetails = BoardOutlineChangeDetails,
                AcceptForbidden = AcceptForbidden,
                WarningMessage = WarningMessage,
                ShowSourcePreview = ShowSourcePreview,
                UniqueID = this.UniqueID,
                VariantName = this.VariantName,
                HRID = this.HRID,
                BoardComponentType = this.BoardComponentType,
                ObjectTypeString = this.ObjectTypeString,
                OldObject = ((ICloneable)OldObject)?.Clone(),
                NewObject = ((ICloneable)NewObject)?.Clone(),
            };
        }

        /// <summary>
        /// Example: with AcceptForbidden set, a subtype of None and outline details "X", the text
        /// is "Forbidden:", then the change type name, an empty subtype slot, ",X", then " for "
        /// with the object type and ids, and finally the warning.
        /// </summary>
        public override string ToString()
        {
            var forbidden = AcceptForbidden ? "Forbidden:" : "";

            return $"{forbidden}" +
                   $"{ChangeType} " +
                   $"{(ChangeSubType != DataChangeSubType.None ? ChangeSubType.ToString("G") : string.Empty)} " +
                   $"{(string.IsNullOrEmpty(BoardOutlineChangeDetails) ? string.Empty : "," + BoardOutlineChangeDetails)}" +
                   $" for {ObjectType} ({ComponentId}, {ObjectDesignator}, {UniqueID}, {UniqueID})" +
                   $" {WarningMessage}";
        }
    }
}
