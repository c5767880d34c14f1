/*
 * Combines the polygon connect style settings for through-hole pads, SMD pads and vias into one
 * rule view model. Each kind gets one PolygonConnectStyleTypeViewModel, and all three share the
 * same rule data. A formatted description of the whole rule is cached and dropped whenever a child
 * reports a change, a style shortcut property is set or the view is refreshed. The static maps
 * hold the display text that the children and the undo descriptions look up. Switching IsAdvanced
 * refreshes every child, since the settings that apply depend on that flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Plane
{
    internal sealed class PolygonConnectStyleViewModel: BaseRuleViewModel<IPolygonConnectStyleData>, ITrackableViewModel
    {
        #region Static members
        /// <summary>
        /// Display text for each connect style. The child's ConnectStyleValue indexes this map, so
        /// every style that can be shown needs an entry here.
        /// </summary>
        public static readonly Dictionary<PlaneConnectStyle, string> ConnectStyleMap = new Dictionary<PlaneConnectStyle, string>()
        {
            {PlaneConnectStyle.Direct, Resources.ViewModel_Rule_PolygonConnec_Direct},
            {PlaneConnectStyle.NoConnect, Resources.ViewModel_Rule_PolygonConnec_NoConnect},
            {PlaneConnectStyle.Relief, Resources.ViewModel_Rule_PolygonConnec_Relief},
        };

        /// <summary>
        /// Rotation labels in degrees. The child's RotationValue uses this map whatever the
        /// conductor count, so it must contain every key of FourConductorsRotationMap.
        /// </summary>
        public static readonly Dictionary<PlaneRotation, string> TwoConductorsRotationMap = new Dictionary<PlaneRotation, string>()
        {
            {PlaneRotation.Vertical, "0"},
            {PlaneRotation.Angle45, "45"},
            {PlaneRotation.Horizontal, "90"},
            {PlaneRotation.Angle135, "135"},
        };

        /// <summary>
        /// Only the 45 and 90 degree rotations are offered with four conductors. The child resets
        /// its rotation to an entry of this map when switching to Four.
        /// </summary>
        public static readonly Dictionary<PlaneRotation, string> FourConductorsRotationMap = new Dictionary<PlaneRotation, string>()
        {
            {PlaneRotation.Angle45, "45"},
            {PlaneRotation.Horizontal, "90"},
        };

        public static readonly Dictionary<ConductorsCountType, string> ConductorsCountMap = new Dictionary<ConductorsCountType, string>()
        {
            { ConductorsCountType.Two, "2" },
            { ConductorsCountType.Four, "4" },
            { ConductorsCountType.Auto, "Auto" }
        };
        #endregion

        #region Private members
        private readonly PolygonConnectStyleTypeViewModel thpad;
        private readonly PolygonConnectStyleTypeViewModel smdpad;
        private readonly PolygonConnectStyleTypeViewModel via;
        private string connectStyleDescription;
        /// <summary>
        /// Names reported through IsSupportTracking. They are matched without regard to case, so
        /// "isadvanced" also counts.
        /// </summary>
        private readonly HashSet<string> trackableProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "IsAdvanced", "ConnectStyleDescription"
        };
        #endregion
       
        #region Life cycle
        public PolygonConnectStyleViewModel(IPolygonConnectStyleData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider): 
            base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
            thpad = new PolygonConnectStyleTypeViewModel(Resources.ViewModel_Rule_THPadConnection, ruleData, ruleData.THPad, this.RuleInfoProvider, repository, messenger, undoManager);
            // Each child's notifications clear the cached description, so edits made directly on a
            // child's properties still rebuild it on the next read.
            thpad.PropertyChanged += PolygonConnectStyle_PropertyChanged;
            smdpad = new PolygonConnectStyleTypeViewModel(Resources.ViewModel_Rule_SMDPadConnection, ruleData, ruleData.SMDPad, this.RuleInfoProvider, repository, messenger, undoManager);
            smdpad.PropertyChanged += PolygonConnectStyle_PropertyChanged;
            via = new PolygonConnectStyleTypeViewModel(Resources.ViewModel_Rule_ViaConnection, ruleData, ruleData.Via, this.RuleInfoProvider, repository, messenger, undoManager);
            via.PropertyChanged += PolygonConnectStyle_PropertyChanged;
        }
        #endregion

        #region Logic
        void PolygonConnectStyle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null cache makes the next ConnectStyleDescription read rebuild the text.
            connectStyleDescription = null;
            OnPropertyChanged("ConnectStyleDescription");
        }
        #endregion

        public bool IsAdvanced
        {
            get { return RuleData.Advanced; }
            set
            {
                // ExecuteInTransaction receives the undo description and the property name. The
                // repository write and all the notifications run inside its action.
                ExecuteInTransaction(value, Resources.UndoCmdDesc_Physical_PolygonConnectStyleIsAdvanced, () =>
                {
                    Repository.Rules.PolygonConnectStyleSetAdvanced(RuleData, value);
                    // An empty property name tells bindings that every property of the child may
                    // have changed.
                    thpad.RaisePropertyChanged(string.Empty);
                    smdpad.RaisePropertyChanged(string.Empty);
                    via.RaisePropertyChanged(string.Empty);
                    OnPropertyChanged("ThPadStyle");
                    OnPropertyChanged("SmdPadStyle");
                    OnPropertyChanged("ViaStyle");
                    OnPropertyChanged("ConnectStyleDescription");
                }, "IsAdvanced");
            }
        }

        public PolygonConnectStyleTypeViewModel Thpad
        {
            get { return thpad; }
        }

        public PolygonConnectStyleTypeViewModel SmdPad
        {
            get { return smdpad; }
        }

        public PolygonConnectStyleTypeViewModel Via
        {
            get { return via; }
        }

        public PlaneConnectStyle ThPadStyle
        {
            get
            {
                return thpad.ConnectStyle;
            }
            set
            {
                // The child opens the undo transaction and writes to the repository. This setter
                // only adds notifications and clears the description cache.
                thpad.ConnectStyle = value;
                OnPropertyChanged("ThPadStyle");
                connectStyleDescription = null;
                OnPropertyChanged("ConnectStyleDescription");
            }
        }

        public PlaneConnectStyle SmdPadStyle
        {
            get
            {
                return smdpad.ConnectStyle;
            }
            set
            {
                // Outside advanced mode the value is dropped with no write and no notification;
                // ThPadStyle has no such check.
                if (IsAdvanced)
                {
                    smdpad.ConnectStyle = value;
                    
                    connectStyleDescription = null;
                    OnPropertyChanged("ConnectStyleDescription");
                }
            }
        }


        public PlaneConnectStyle ViaStyle
        {
            get
            {
                return via.ConnectStyle;
            }
            set
            {
                if (IsAdvanced)
                {
                    via.ConnectStyle = value;

                    connectStyleDescription = null;
                    OnPropertyChanged("ConnectStyleDescription");
                }
            }
        }

        public string ConnectStyleDescription
        {
            get
            {
                // The text is built on the first read after a clear. If the helper returns an
                // empty string, it is rebuilt on every read.
                if (string.IsNullOrEmpty(connectStyleDescription))
                {
                    connectStyleDescription = RuleFormatterHelper.GetPolygonConnectDescription(RuleData);
                }
                return connectStyleDescription;
            }
        }

        #region ITrackableViewModel
        /// <param name="propertyName">Name of view model's property to check tracking</param>
        /// <returns>Flag, represents that this view model has this property or not</returns>
        public bool IsSupportTracking(string propertyName)
        {
            return trackableProperties.Contains(propertyName);
        }
        #endregion

        public override void UpdateView()
        {
            // Clearing the cache first makes the description pick up rule data changed outside
            // this view model before the children and the base refresh.
            connectStyleDescription = null;
            OnPropertyChanged("ConnectStyleDescription");
            thpad.RaisePropertyChanged(string.Empty);
            smdpad.RaisePropertyChanged(string.Empty);
            via.RaisePropertyChanged(string.Empty);
            base.UpdateView();
        }
    }
}
