/*
 * Controls which design changes are detected. Broad categories each have a boolean property. A
 * finer table is keyed by a DataChangeType and DataChangeObjectType pair, holding an enabled flag
 * and a description for each pair.
 */
namespace Melnotro.Designer.Mechatronic
{
    using Melnotro.Designer.Mechatronic.Contracts;

    public interface IDesignChangesPolicy
    {
        bool DetectComponentTypeFootprintChange { get; set; }
        bool DetectComponentTypeFree3DModelChange { get; set; }
        bool DetectComponentTypePropertiesChanges { get; set; }

        bool DetectComponentAppearanceChanges { get; set; }


        /// <summary>
        /// Unplaced component should not be changed or deleted from 3D either.
        /// </summary>
        bool DetectComponentLockedStateChange { get; set; }


        bool DetectCopperChanges { get; set; }
        bool DetectViasChanges { get; set; }

        bool DetectBoardColorChange { get; set; }

        bool DetectBoardThicknessChange { get; set; }
        bool DetectBoardOriginChange { get; set; }

        bool DoNotUseCCID { get; set; }

        bool HandleUnrecognizedModelAsFree3dBody { get; set; }
        bool DetectDecalChanges { get; set; }


        /// <summary>
        /// The table is read and written through separate Get and Set methods; a value stored by
        /// IsChangeEnableSet is read back by IsChangeEnableGet with the same two keys.
        /// </summary>
        bool IsChangeEnableGet(DataChangeType changeType, DataChangeObjectType changeObjectType);
        void IsChangeEnableSet(DataChangeType changeType, DataChangeObjectType changeObjectType, bool enabled);

        string ChangeEnableDescriptionGet( DataChangeType changeType, DataChangeObjectType changeObjectType );
        void ChangeEnableDescriptionSet( DataChangeType changeType, DataChangeObjectType changeObjectType, string description );
    }
}
