/*
 * Edits the connection settings of one primitive kind inside a polygon connect style rule; the
 * Type of its data tells which kind. Every setter builds a RuleModificationContext from a
 * formatted undo description, the rule info, the rule type and the AutoId. It opens an undo
 * transaction with that context and writes through a repository call that receives both the parent
 * rule data and this kind's data. Reads always come back from the data objects, so no values are
 * copied here. Changing the connect style or the conductor count also raises notifications for the
 * derived flags and the rotation list that depend on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    internal sealed class PolygonConnectStyleTypeViewModel: BaseRuleItemViewModel
    {
        #region Private members
        /// <summary>
        /// Parent rule record. It supplies RuleType and AutoId for every undo context and is passed
        /// with connectTypeData to each repository setter.
        /// </summary>
        private readonly IPolygonConnectStyleData ruleData;
        /// <summary>
        /// Settings of this one primitive kind; every getter reads from it.
        /// </summary>
        private readonly IPolygonConnectStyleByTypeData connectTypeData;

        private readonly IRepository repository;
        private readonly IMessenger messenger;

        private readonly IRuleInfoProvider ruleInfoProvider;
        #endregion

        #region Life cycle
        public PolygonConnectStyleTypeViewModel(string title, IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData data, IRuleInfoProvider ruleInfoProvider, IRepository repository, IMessenger messenger, IUndoManager undoManager):
            base(title, undoManager)
        {
            this.repository = repository;
            this.messenger = messenger;

            this.ruleData = ruleData;

            this.ruleInfoProvider = ruleInfoProvider;

            connectTypeData = data;
        }
        #endregion

        public PlaneConnectStyle ConnectStyle
        {
            get { return connectTypeData.ConnectStyle; }
            set
            {
                // When ruleInfoProvider is null, null rule info is passed. The description formats
                // the raw enum value.
                var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_PolygonConnectStyle, value), ruleInfoProvider?.GetRuleInfo(),
                    ruleData.RuleType, ruleData.AutoId);

                // The using block closes the transaction even if the repository call throws, so
                // the undo entry wraps exactly this one write.
                using (UndoManager.StartTransaction(context))
                {
                    SetValue(() => { repository.Rules.PolygonConnectStyleTypeSetConnectStyle(ruleData, connectTypeData, value); });
                }
                // Raised after the transaction ends. These four properties are computed from
                // ConnectStyle and have no setters that could notify for them.
                OnPropertyChanged("IsReliefConnect");
                OnPropertyChanged("IsDirectConnect");
                OnPropertyChanged("ConnectStyleValue");
                OnPropertyChanged("IsAutoConductorsCount");
            }
        }

        public bool IsReliefConnect
        {
            get { return ConnectStyle == PlaneConnectStyle.Relief;}
        }

        public bool IsDirectConnect
        {
            get { return ConnectStyle == PlaneConnectStyle.Direct; }
        }

        public string ConnectStyleValue
        {
            // Indexes ConnectStyleMap, which has entries for Direct, NoConnect and Relief; any
            // other style would throw KeyNotFoundException.
            get { return PolygonConnectStyleViewModel.ConnectStyleMap[ConnectStyle]; }
        }

        public Melnotro.Data.Dimensional.LengthValue AirGap
        {
            get { return connectTypeData.AirGap; }
            set
            {
                var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_PolygonConnectStyleAirGapWidth, value), ruleInfoProvider?.GetRuleInfo(),
                    ruleData.RuleType, ruleData.AutoId);

                using (UndoManager.StartTransaction(context))
                {
                    SetValue(() => { repository.Rules.PolygonConnectStyleTypeSetAirGap(ruleData, connectTypeData, value); });
                }
            }
        }
        public Melnotro.Data.Dimensional.LengthValue ConductorWidth
        {
            get { return connectTypeData.ConductorWidth; }
            set
            {
                var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_PolygonConnectStyleConductorWidth, value), ruleInfoProvider?.GetRuleInfo(),
                    ruleData.RuleType, ruleData.AutoId);

                using (UndoManager.StartTransaction(context))
                {
                    SetValue(() => { repository.Rules.PolygonConnectStyleTypeSetConductorWidth(ruleData, connectTypeData, value); });
                }
            }
        }

        public bool IsMinDistanceDefined
        {
            get { return connectTypeData.IsMinDistanceDefined; }
            set
            {
                var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_PolygonConnectStyleMinDistanceDefined, value), ruleInfoProvider?.GetRuleInfo(),
                    ruleData.RuleType, ruleData.AutoId);

                using (UndoManager.StartTransaction(context))
                {
                    SetValue(() => { repository.Rules.PolygonConnectStyleTypeSetIsMinDistanceDefined(ruleData, connectTypeData, value); });
                }
            }
        }

        public Melnotro.Data.Dimensional.LengthValue MinDistance
        {
            get { return connectTypeData.MinDistance; }
            set
            {
                var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_PolygonConnectStyleMinDistance, value), ruleInfoProvider?.GetRuleInfo(),
                    ruleData.RuleType, ruleData.AutoId);

                using (UndoManager.StartTransaction(context))
                {
                    SetValue(() => { repository.Rules.PolygonConnectStyleTypeSetMinDistance(ruleData, connectTypeData, value); });
                }
            }
        }

        public ConductorsCountType ConductorsCount
        {
            get { return connectTypeData.ConductorsCount; }
            set
            {
                // The description uses the map's text ("2", "4" or "Auto") rather than the enum
                // name.
                var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_PolygonConnectStyleConductorsCount, PolygonConnectStyleViewModel.ConductorsCountMap[value]), ruleInfoProvider?.GetRuleInfo(),
                    ruleData.RuleType, ruleData.AutoId);

                using (UndoManager.StartTransaction(context))
                {
                    SetValue(() => 
                    { 
                        repository.Rules.PolygonConnectStyleTypeSetConductorsCount(ruleData, connectTypeData, value);
                    });

                    // The valid rotations depend on the new count, so the rotation is checked
                    // against the refreshed map. These corrective writes run while the outer
                    // transaction is still open.
                    OnPropertyChanged("RotationMap");
                    // Example: going from Two to Four while Rotation is Vertical.
                    // FourConductorsRotationMap holds only Angle45 and Horizontal, so Vertical is
                    // missing and Rotation is set to the map's first enumerated key.
                    if (!RotationMap.ContainsKey(Rotation))
                    {
                        Rotation = RotationMap.First().Key;
                    }
                    OnPropertyChanged("IsFourConductorsCount");
                    OnPropertyChanged("IsAutoConductorsCount");
                    // A second check for Four, against
                    // EnumToStringDictionaries.AvailableFourPlaneRotations. FirstOrDefault yields
                    // the default PlaneRotation if that set is empty.
                    if (value == ConductorsCountType.Four
                        && !EnumToStringDictionaries.AvailableFourPlaneRotations.ContainsKey(Rotation))
                    {
                        Rotation = EnumToStringDictionaries.AvailableFourPlaneRotations.Keys.FirstOrDefault();
                    }
                }
            }
        }

        public Dictionary<PlaneRotation, string> RotationMap
        {
            get
            {
                // Four conductors get the two-entry map. Two and Auto both get the four-entry
                // two-conductor map.
                return ConductorsCount == ConductorsCountType.Four
                    ? PolygonConnectStyleViewModel.FourConductorsRotationMap
                    : PolygonConnectStyleViewModel.TwoConductorsRotationMap;
            }
        }

        public bool IsFourConductorsCount
        {
            get { return ConductorsCount == ConductorsCountType.Four; }
            // Setting false stores Two, not Auto, so clearing the flag also leaves Auto mode.
            set { ConductorsCount = value ? ConductorsCountType.Four : ConductorsCountType.Two; }
        }

        public bool IsAutoConductorsCount
        {
            get
            {
                // True only for a relief connection whose count is Auto. It is refreshed from both
                // the ConnectStyle and ConductorsCount setters.
                return ConnectStyle == PlaneConnectStyle.Relief && ConductorsCount == ConductorsCountType.Auto;
            }
        }

        public PlaneRotation Rotation
        {
            get { return connectTypeData.Rotation; }
            set
            {
                // Precondition: value must be a key of the current RotationMap, because the lookup
                // for the description throws otherwise. With four conductors only Angle45 and
                // Horizontal pass.
                var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_PolygonConnectStyleRotation, RotationMap[value]), ruleInfoProvider?.GetRuleInfo(),
                    ruleData.RuleType, ruleData.AutoId);

                using (UndoManager.StartTransaction(context))
                {
                    SetValue(() => { repository.Rules.PolygonConnectStyleTypeSetRotation(ruleData, connectTypeData, value); });
                }
            }
        }

        public string RotationValue
        {
            // Looks the label up in the two-conductor map whatever the count. Every key of the
            // four-conductor map is also in it.
            get { return PolygonConnectStyleViewModel.TwoConductorsRotationMap[Rotation]; }
        }

        public string ConductorsCountValue
        {
            get { return PolygonConnectStyleViewModel.ConductorsCountMap[ConductorsCount]; }
        }

        public bool IsSmdPad
        {
            // Both flags test the Type of this kind's data; any other Type reports false for both.
            get { return connectTypeData.Type == PolygonConnectPrimitiveType.Smd; }
        }

        public bool IsVia
        {
            get { return connectTypeData.Type == PolygonConnectPrimitiveType.Via; }
        }
    }
}
