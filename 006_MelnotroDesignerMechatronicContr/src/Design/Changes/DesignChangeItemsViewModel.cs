/*
 * Backs one row of a change list in a UI. The constructor turns a DesignChangeItem into display
 * strings for object name, object type and change type, and sets the read-only, invalid and
 * warning flags. Every settable property raises PropertyChanged only when its value differs;
 * Accepted also raises notifications for the derived NotAccepted and ShowRejectReasonInput and
 * then fires Accept. Changes starts empty in both constructors. ShowSourcePreview pushes its value
 * to each item in it, and CanShowSourcePreview and ConstraintsViolation are computed from it on
 * each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Design.Layers;
using Melnotro.Designer.Mechatronic.Contracts.Properties;

namespace Melnotro.Designer.Mechatronic.Contracts.Design.Changes
{
    public class DesignChangeItemsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Only the reference has a private setter; the list's contents can still be changed
        /// through the getter.
        /// </summary>
        public List<DesignChangeItem> Changes { get; private set; }

        public object DiffObject { get; private set; }

        /// <summary>
        /// Object name shown for every BoardOutlineChanged item.
        /// </summary>
        public const string BoardOutlineChange = "Board";

        private string objectName;
        private string objectType;
        private string changeType;
        private bool accepted;
        private bool isReadonly;
        private string comment;
        private bool isInvalid;
        private bool hasWarnings;
        private string warningMessage;
        private bool showSourcePreview;
        /// <summary>
        /// Fixed at construction; together with acceptance and read-only state they gate
        /// ShowRejectReasonInput. The parameterless constructor leaves both false.
        /// </summary>
        private readonly bool advancedHistorySupported;
        private readonly bool advancedHistoryLicensed;

        public DesignChangeItemsViewModel()
        {
            Changes = new List<DesignChangeItem>();
        }

        /// <summary>
        /// item must not be null; diffObject is optional. AcceptForbidden takes precedence over a
        /// warning: a forbidden item becomes read-only and invalid, and HasWarnings stays false
        /// even when WarningMessage is set.
        /// </summary>
        public DesignChangeItemsViewModel(DesignChangeItem item, bool componentRecognitionEnabled, HostingApplicationType appType,
            bool handleUnrecognizedModelAsFree3dBody, bool advancedHistorySupported, bool advancedHistoryLicensed, object diffObject = null)
        {
            this.advancedHistorySupported = advancedHistorySupported;
            this.advancedHistoryLicensed = advancedHistoryLicensed;

            Changes = new List<DesignChangeItem>();
            DiffObject = diffObject;
            ObjectName = ObjectNameString(item, appType);
            ObjectType = string.IsNullOrEmpty(item.ObjectTypeString) ? ObjectTypeToString(item.ObjectType) : item.ObjectTypeString;
            WarningMessage = item.WarningMessage;
            // accepted already holds false, so this assignment raises no notification and does not
            // fire Accept.
            Accepted = false;
            ChangeType = ChangeTypeString(item, componentRecognitionEnabled, appType, handleUnrecognizedModelAsFree3dBody);
            // True only when the new object is a BoardArea whose IsRestriction is false; any other
            // object gives false.
            IsPcbRoom = (item.NewObject is BoardArea) && !(item.NewObject as BoardArea).IsRestriction;
            if (item.AcceptForbidden)
            {
                SetAcceptForbidden();
            }
            else if (!string.IsNullOrEmpty(item.WarningMessage))
            {
                SetWarningMode();
            }
        }

        public delegate void AcceptedHandler();

        /// <summary>
        /// Raised by the Accepted setter after each real change, in either direction, once its
        /// property notifications have gone out.
        /// </summary>
        public event AcceptedHandler Accept;

        /// <summary>
        /// Only Added items can get a recognition label. With recognition enabled and
        /// handleUnrecognizedModelAsFree3dBody false, a component type with a CCID and an empty
        /// Pattern shows "Added" under HostPlugin and "New (unrecognized)" elsewhere; a non-empty
        /// Pattern shows "New (recognized)". With the flag true, only a non-empty Pattern changes
        /// the label. Disabled recognition, a non-component object or a type without a CCID fall
        /// back to "Added".
        /// </summary>
        protected virtual string ChangeTypeString(DesignChangeItem item, bool componentRecognitionEnabled,
            HostingApplicationType appType, bool handleUnrecognizedModelAsFree3dBody)
        {
            switch (item.ChangeType)
            {
                case DataChangeType.Added:
                    {
                        var changeTypeHandler = "Added";

                        // The property pattern binds component only when BoardObject is a non-null
                        // BoardComponent.
                        if (componentRecognitionEnabled && (item.BoardObject as BoardComponent) is { } component)
                        {
                            if (!handleUnrecognizedModelAsFree3dBody)
                            {
                                if (component.ComponentType.HasCCID)
                                {
                                    var stringUnrecognized = appType == HostingApplicationType.HostPlugin
                                                                 ? changeTypeHandler
                                                                 : "New (unrecognized)";
                                    return string.IsNullOrEmpty(component.Pattern)
                                               ? stringUnrecognized
                                               : "New (recognized)";
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(component.Pattern))
                                {
                                    return "New (recognized)";
                                }
                            }
                        }

                        return changeTypeHandler;
                    }
                case DataChangeType.Removed:
                    return "Removed";
                case DataChangeType.PlacementChanged:
                    return ResolvePlacementChangedString(item, appType);
                case DataChangeType.PropertiesChanged:
                    return "Properties Changed";
                case DataChangeType.LockedStateChange:
                    return "Locked State Change";
                case DataChangeType.ShapeChanged:
                    return "Shape Changed";
                case DataChangeType.BoardRegionChanged:
                    return "Board Region Changed";
                case DataChangeType.BoardOutlineChanged:
                    // Board outline changes show the item's own detail text, which can be null.
                    return item?.BoardOutlineChangeDetails;
                case DataChangeType.BoardVariantChanged:
                    return LocalizedStrings.ChangeBoardVariantChanged;
                case DataChangeType.AppearanceChanged:
                    return LocalizedStrings.ChangeAppearanceChanged;
                // Change types not listed, such as Undefined, show an empty string.
                default:
                    return "";
            }
        }

        /// <summary>
        /// HostPlugin3D always shows the generic placement text; elsewhere a StandoffHeightChanged
        /// subtype gets its own text.
        /// </summary>
        private static string ResolvePlacementChangedString(DesignChangeItem item, HostingApplicationType appType)
        {
            if (appType == HostingApplicationType.HostPlugin3D)
            {
                return LocalizedStrings.ChangePlacementChanged;
            }

            if (item.ChangeSubType == DataChangeSubType.StandoffHeightChanged)
            {
                return LocalizedStrings.ChangeStandoffHeightChanged;
            }

            return LocalizedStrings.ChangePlacementChanged;
        }

        /// <summary>
        /// For the listed change types, a non-empty HRID takes priority over any derived name.
        /// Without one, components and free bodies use GetFormattedComponentName, MbaPartPcb and
        /// MbaPartBody items use MbaObject.Name, and anything else uses ObjectDesignator.
        /// </summary>
        private static string ObjectNameString(DesignChangeItem item, HostingApplicationType appType)
        {
            switch (item.ChangeType)
            {
                case DataChangeType.BoardOutlineChanged:
                    return BoardOutlineChange;
                case DataChangeType.PlacementChanged:
                case DataChangeType.LockedStateChange:
                case DataChangeType.ShapeChanged:
                case DataChangeType.Added:
                case DataChangeType.Removed:
                case DataChangeType.PropertiesChanged:
                case DataChangeType.BoardRegionChanged:
                    if (string.IsNullOrEmpty(item.HRID))
                    {
                        if (item.ObjectType == DataChangeObjectType.Component || item.ObjectType == DataChangeObjectType.FreeBody)
                        {
                            // Direct cast: for these object types BoardObject must be a
                            // BoardComponent, or the cast throws InvalidCastException.
                            return ((BoardComponent) item.BoardObject).GetFormattedComponentName(appType);
                        }

                        if (item.ObjectType == DataChangeObjectType.MbaPartPcb ||
                            item.ObjectType == DataChangeObjectType.MbaPartBody)
                        {
                            return item.MbaObject.Name;
                        }

                        return item.ObjectDesignator;
                    }
                    return item.HRID;
                case DataChangeType.BoardVariantChanged:
                    return item.VariantName;
                case DataChangeType.AppearanceChanged:
                    return item.AssociatedComponentDesignator;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Six object types get custom labels; every other value falls back to its enum member
        /// name.
        /// </summary>
        public static string ObjectTypeToString(DataChangeObjectType objectType)
        {
            switch (objectType)
            {
                case DataChangeObjectType.MbaPartPcb:
                    return "PCB";
                case DataChangeObjectType.MbaPartBody:
                    return "3D Body";
                case DataChangeObjectType.ComponentVariantFitted:
                    return "Variant Fit";
                case DataChangeObjectType.ComponentVariantAlt:
                    return "Variant Alt";
                case DataChangeObjectType.CopperLayerDecal:
                    return "Decal";
                case DataChangeObjectType.CopperLayerGeometry:
                    return "Geometry";
            }

            return objectType.ToString();
        }

        /// <summary>
        /// Marks the row read-only and invalid; read-only also forces ShowRejectReasonInput to
        /// false.
        /// </summary>
        public void SetAcceptForbidden()
        {
            IsReadonly = true;
            IsInvalid = true;
        }

        public void SetWarningMode()
        {
            HasWarnings = true;
        }

        public string ObjectName
        {
            get => objectName;
            set
            {
                if (value != objectName)
                {
                    objectName = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ObjectType
        {
            get => objectType;
            set
            {
                if (value != objectType)
                {
                    objectType = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ChangeType
        {
            get => changeType;
            set
            {
                if (value != changeType)
                {
                    changeType = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Accepted
        {
            get => accepted;
            set
            {
                if (value != accepted)
                {
                    accepted = value;
                    OnPropertyChanged();
                    // The derived properties have no setters, so their change notifications are
                    // raised here by name.
                    OnPropertyChanged("NotAccepted");
                    OnPropertyChanged("ShowRejectReasonInput");
                    // Fires only on a real change and after the notifications, so handlers already
                    // see the new value.
                    if(Accept!= null)
                        Accept();
                }
            }
        }

        public bool NotAccepted => !Accepted;

        /// <summary>
        /// True only when the row is not accepted, advanced history is both supported and licensed,
        /// and the row is not read-only.
        /// </summary>
        public bool ShowRejectReasonInput => NotAccepted && advancedHistorySupported && advancedHistoryLicensed && !IsReadonly;

        public bool IsReadonly
        {
            get => isReadonly;
            set
            {
                if (value != isReadonly)
                {
                    isReadonly = value;
                    OnPropertyChanged();
                }
            }
        }

        public string Comment
        {
            get => comment;
            set
            {
                if (value != comment)
                {
                    comment = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsInvalid
        {
            get => isInvalid;
            set
            {
                if (value != isInvalid)
                {
                    isInvalid = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool HasWarnings
        {
            get => hasWarnings;
            set
            {
                if (value != hasWarnings)
                {
                    hasWarnings = value;
                    OnPropertyChanged();
                }
            }
        }

        public string WarningMessage
        {
            get => warningMessage;
            set
            {
                if (value != warningMessage)
                {
                    warningMessage = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool ShowSourcePreview
        {
            get => showSourcePreview;
            set
            {
                // Unlike the other setters, this one copies the new value to every item in Changes
                // before raising PropertyChanged. Setting the same value again does nothing, so
                // items changed directly keep their own value.
                if (showSourcePreview == value)
                {
                    return;
                }

                showSourcePreview = value;
                foreach (var changeItem in Changes)
                {
                    changeItem.ShowSourcePreview = showSourcePreview;
                }

                OnPropertyChanged();
            }
        }

        public bool IsPcbRoom { get; private set; }

        /// <summary>
        /// Computed on each read. True when any Added or Undefined change holds a BoardComponent
        /// with a SourceComponent; an empty Changes list gives false.
        /// </summary>
        public bool CanShowSourcePreview => Changes.Any(ch =>
            (ch.ChangeType == DataChangeType.Added || ch.ChangeType == DataChangeType.Undefined) &&
            (ch.BoardObject as BoardComponent)?.SourceComponent != null);

        /// <summary>
        /// True when any Undefined change holds a BoardComponent with constraints, or an old
        /// IMbaObject with constraints; it is evaluated afresh on each read.
        /// </summary>
        public bool ConstraintsViolation => Changes.Any(change =>
            change.ChangeType == DataChangeType.Undefined
            && ((change.BoardObject as BoardComponent)?.HasConstraints == true
                || (change.OldObject as IMbaObject)?.HasConstraints == true));

#region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setters call this without
        /// arguments.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
#endregion

        /// <summary>
        /// One line per contained change, joined with Environment.NewLine; an empty list gives an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            return string.Join(Environment.NewLine, Changes.Select(c => c.ToString()));
        }
    }
}
