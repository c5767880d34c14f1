/*
 * Holds the switches that control what change detection reports. It has fixed flags for particular
 * kinds of change and, for each pair of DataChangeType and DataChangeObjectType, an enabled flag
 * and a description. The class is exported to MEF as IDesignChangesPolicy. A pair that was never
 * set reads as enabled with an empty description. The setters create the inner dictionary on first
 * use and overwrite any existing entry.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic
{
    [Export(typeof(IDesignChangesPolicy))]
    public class DesignChangesPolicy : IDesignChangesPolicy
    {
        /// <summary>
        /// Two-level map from change type to object type. A missing key at either level means the
        /// pair is enabled.
        /// </summary>
        private readonly Dictionary<DataChangeType, Dictionary<DataChangeObjectType, bool>> enabledChanges = new Dictionary<DataChangeType, Dictionary<DataChangeObjectType, bool>>();
        /// <summary>
        /// Same layout as enabledChanges but kept separately, so setting a description does not
        /// change whether a pair is enabled.
        /// </summary>
        private readonly Dictionary<DataChangeType, Dictionary<DataChangeObjectType, string>> descriptions = new Dictionary<DataChangeType, Dictionary<DataChangeObjectType, string>>();

        /// <summary>
        /// These flags start false except DetectDecalChanges and DetectBoardOriginChange, which
        /// start true. DetectBoardColorChange controls the "Color" label in board outline
        /// detection.
        /// </summary>
        public bool DetectComponentTypeFootprintChange { get; set; }
        public bool DetectComponentTypeFree3DModelChange { get; set; }
        public bool DetectComponentTypePropertiesChanges { get; set; }
        public bool DetectComponentAppearanceChanges { get; set; }
        public bool DetectComponentLockedStateChange { get; set; }
        public bool DetectCopperChanges { get; set; }
        public bool DetectViasChanges { get; set; }
        public bool DetectBoardColorChange { get; set; }
        public bool DetectBoardThicknessChange { get; set; }
        public bool DoNotUseCCID { get; set; }
        public bool HandleUnrecognizedModelAsFree3dBody { get; set; }
        public bool DetectDecalChanges { get; set; } = true;
        public bool DetectBoardOriginChange { get; set; } = true;

        public bool IsChangeEnableGet(DataChangeType changeType, DataChangeObjectType changeObjectType)
        {
            // Detection is opt-out here: only an explicit false stored for the pair disables it.
            if (!enabledChanges.ContainsKey(changeType))
            {
                return true;
            }

            var objectDictionary = enabledChanges[changeType];
            if (!objectDictionary.ContainsKey(changeObjectType))
            {
                return true;
            }

            return objectDictionary[changeObjectType];
        }

        public void IsChangeEnableSet(DataChangeType changeType, DataChangeObjectType changeObjectType, bool value)
        {
            // The first set for a change type creates its inner dictionary.
            if (!enabledChanges.ContainsKey(changeType))
            {
                enabledChanges.Add(changeType, new Dictionary<DataChangeObjectType, bool>());
            }

            var objectDictionary = enabledChanges[changeType];

            // A repeated call for the same pair replaces the earlier value, so the last call wins.
            if (!objectDictionary.ContainsKey(changeObjectType))
            {
                objectDictionary.Add(changeObjectType, value);
            }
            else
            {
                objectDictionary[changeObjectType] = value;
            }
        }

        public string ChangeEnableDescriptionGet(DataChangeType changeType, DataChangeObjectType changeObjectType)
        {
            // An unset pair yields string.Empty.
            if (!descriptions.ContainsKey(changeType))
            {
                return string.Empty;
            }

            var objectDictionary = descriptions[changeType];
            if (!objectDictionary.ContainsKey(changeObjectType))
            {
                return string.Empty;
            }

            return objectDictionary[changeObjectType];
        }

        /// <summary>
        /// The description is stored as given. Later calls for the same pair replace it.
        /// </summary>
        public void ChangeEnableDescriptionSet(DataChangeType changeType, DataChangeObjectType changeObjectType, string description)
        {
            if (!descriptions.ContainsKey(changeType))
            {
                descriptions.Add(changeType, new Dictionary<DataChangeObjectType, string>());
            }

            var objectDictionary = descriptions[changeType];

            if (!objectDictionary.ContainsKey(changeObjectType))
            {
                objectDictionary.Add(changeObjectType, description);
            }
            else
            {
                objectDictionary[changeObjectType] = description;
            }
        }

    }
}
