/*
 * Holds a polygon connect style rule as three per-primitive child styles (TH pad, SMD pad, via)
 * and exposes properties over them. The shared properties such as AirGap read from the TH pad
 * child and write the same value to every child in the list, while THPadStyle, SMDPadStyle and
 * ViaStyle each address one child. Change flags combine the children's flags with those of the
 * original rule when it is a PolygonConnectStyleData. SetScopeData and OnTemplateRuleDataChanging
 * each use their own reentrancy flag, so passing a change on to the original or mirrored rule, or
 * to a matching child, does not re-enter the same handler while it runs.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands;
using Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class PolygonConnectStyleData : BinaryRuleData
    {
        /// <summary>
        /// These typed fields refer to the same objects held in PolygonConnectStyle; GetStyleByType
        /// and the per-type properties reach the children only through them, so they must stay in
        /// step with the list entries.
        /// </summary>
        private PolygonConnectStyleByTypeData thpadStyle;
        private PolygonConnectStyleByTypeData smdpadStyle;
        private PolygonConnectStyleByTypeData viaStyle;
        /// <summary>
        /// Set for the duration of SetScopeData, so a nested call on this instance returns at once.
        /// </summary>
        private bool isUpdatingProperty;
        private bool advanced;
        private IScopeData padsScope;
        /// <summary>
        /// Set for the duration of OnTemplateRuleDataChanging, separate from the base class's
        /// IsUpdatingProperty.
        /// </summary>
        private bool isPolygonConnectStyleUpdatingProperty;
        
        /// <summary>
        /// Caches the setter built for each property name, so GetPropSetter runs once per name for
        /// this instance.
        /// </summary>
        private readonly Dictionary<string, Delegate> propertySetterMap = new Dictionary<string, Delegate>();
        
        /// <summary>
        /// Creates one child per primitive type, with this rule as parent, in list order TH pad,
        /// SMD pad, via.
        /// </summary>
        public PolygonConnectStyleData()
        {
            thpadStyle = new PolygonConnectStyleByTypeData(PolygonConnectPrimitiveType.THPad, this);
            smdpadStyle = new PolygonConnectStyleByTypeData(PolygonConnectPrimitiveType.SMDPad, this);
            viaStyle = new PolygonConnectStyleByTypeData(PolygonConnectPrimitiveType.Via, this);
            PolygonConnectStyle = new List<PolygonConnectStyleByTypeData>()
            {
                thpadStyle,
                smdpadStyle,
                viaStyle
            };
        }
        
        /// <summary>
        /// Copies each child of the source with this rule as its parent and re-points the matching
        /// typed field by the copy's Type; a type absent from the source leaves its field null.
        /// </summary>
        public PolygonConnectStyleData(PolygonConnectStyleData source) : base(source)
        {
            PolygonConnectStyle = new List<PolygonConnectStyleByTypeData>();

            foreach (var style in source.PolygonConnectStyle)
            {
                var copyStyle = style.Copy(this);
                switch (copyStyle.Type)
                {
                    case PolygonConnectPrimitiveType.THPad:
                        thpadStyle = copyStyle;
                        break;
                    case PolygonConnectPrimitiveType.SMDPad:
                        smdpadStyle = copyStyle;
                        break;
                    case PolygonConnectPrimitiveType.Via:
                        viaStyle = copyStyle;
                        break;
                }
                
                PolygonConnectStyle.Add(copyStyle);
            }
        }

        /// <summary>
        /// Any value other than THPad or SMDPad returns the via style.
        /// </summary>
        public PolygonConnectStyleByTypeData GetStyleByType(PolygonConnectPrimitiveType style)
        {
            switch (style)
            {
                case PolygonConnectPrimitiveType.THPad:
                    return thpadStyle;
                case PolygonConnectPrimitiveType.SMDPad:
                    return smdpadStyle;
                default:
                    return viaStyle;
            }
        }
        
        public bool Advanced
        {
            get => advanced;
            set
            {
                if (advanced == value)
                {
                    return;
                }

                Set(ref advanced, value);
            }
        }

        /// <summary>
        /// The getter reads only the TH pad child while the setter writes all three children, so
        /// after the per-type values diverge this shows just the TH pad value.
        /// </summary>
        [OverviewProperty("Air Gap Width", 1), ComparableProperty(nameof(AirGap))]
        public LengthValue AirGap
        {
            get => thpadStyle.AirGap;
            set => PolygonConnectStyle.ForEach(style => style.AirGap = value);
        }

        private PolygonConnectStyleData PolygonConnectStyleOriginal => OriginalRule as PolygonConnectStyleData;

        /// <summary>
        /// True when any child reports the change, or when the original rule is a
        /// PolygonConnectStyleData whose own flag is true.
        /// </summary>
        public bool IsAirGapChanged =>
            PolygonConnectStyle.Any(x => x.IsAirGapChanged) || (PolygonConnectStyleOriginal != null && PolygonConnectStyleOriginal.IsAirGapChanged);

        [OverviewProperty("Conductor Width", 2), ComparableProperty(nameof(ConductorWidth))]
        public LengthValue ConductorWidth
        {
            get => thpadStyle.ConductorWidth;
            set => PolygonConnectStyle.ForEach(style => style.ConductorWidth = value);
        }

        public bool IsConductorWidthChanged =>
            PolygonConnectStyle.Any(x => x.IsConductorWidthChanged) || (PolygonConnectStyleOriginal != null && PolygonConnectStyleOriginal.IsConductorWidthChanged);

        /// <summary>
        /// Reads the same TH pad field as THPadStyle; for example, after SMDPadStyle is set to a
        /// different style, ConnectStyle still reports the TH pad value.
        /// </summary>
        [OverviewProperty("Connect Style", 3), ComparableProperty(nameof(ConnectStyle))]
        public PlaneConnectStyle ConnectStyle
        {
            get => thpadStyle.ConnectStyle;
            set => PolygonConnectStyle.ForEach(style => style.ConnectStyle = value);
        }
        
        public bool IsConnectStyleChanged =>
            PolygonConnectStyle.Any(x => x.IsConnectStyleChanged) || (PolygonConnectStyleOriginal != null && PolygonConnectStyleOriginal.IsConnectStyleChanged);

        [OverviewProperty("Rotation", 4), ComparableProperty(nameof(Rotation))]
        public PlaneRotation Rotation
        {
            get => thpadStyle.Rotation;
            set => PolygonConnectStyle.ForEach(style => style.Rotation = value);
        }

        
        public bool IsRotationChanged =>
            PolygonConnectStyle.Any(x => x.IsRotationChanged) || (PolygonConnectStyleOriginal != null && PolygonConnectStyleOriginal.IsRotationChanged);

        [OverviewProperty("Conductors", 6), ComparableProperty(nameof(ConductorsCount))]
        public ConductorsCountType ConductorsCount
        {
            get => thpadStyle.ConductorsCount;
            set => PolygonConnectStyle.ForEach(style => style.ConductorsCount = value);
        }

        public bool IsConductorsCountChanged =>
            PolygonConnectStyle.Any(x => x.IsConductorsCountChanged) || (PolygonConnectStyleOriginal != null && PolygonConnectStyleOriginal.IsConductorsCountChanged);
        
        /// <summary>
        /// Writes only the TH pad child, unlike ConnectStyle, which writes all three.
        /// </summary>
        [OverviewProperty("TH Pad Style", 0), ComparableProperty(nameof(THPadStyle))]
        public PlaneConnectStyle THPadStyle
        {
            get => thpadStyle.ConnectStyle;
            set => thpadStyle.ConnectStyle = value;
        }

        [OverviewProperty("SMD Pad Style", 0), ComparableProperty(nameof(SMDPadStyle))]
        public PlaneConnectStyle SMDPadStyle
        {
            get => smdpadStyle.ConnectStyle;
            set => smdpadStyle.ConnectStyle = value;
        }
        
        [OverviewProperty("Via Style", 0), ComparableProperty(nameof(ViaStyle))]
        public PlaneConnectStyle ViaStyle
        {
            get => viaStyle.ConnectStyle;
            set => viaStyle.ConnectStyle = value;
        }

        /// <summary>
        /// Also dirty when any child reports IsChanged, even if the base rule has no change.
        /// </summary>
        public override bool IsDirty => base.IsDirty || PolygonConnectStyle.Any(x => x.IsChanged);

        public List<PolygonConnectStyleByTypeData> PolygonConnectStyle { get; private set; }

        /// <summary>
        /// The getter falls back in order: the explicitly set padsScope, then the first non-null
        /// scope-group entry across ScopeParts, then the default Pad scope. The setter passes the
        /// current scope's type, or Pad when none is set, as the fallback type.
        /// </summary>
        public IScopeData PadsScope
        {
            get => padsScope ?? 
                   ScopeParts.SelectMany(x => x.Value).FirstOrDefault(x => x != null && x.Type.IsScopeGroup()) ??
                   GetDefaultScopeData(ScopeType.Pad);
            set => SetScopeData(ref padsScope, value, padsScope?.Type ?? ScopeType.Pad);
        }

        public override RuleType RuleType => RuleType.PolygonConnectStyle;

        /// <summary>
        /// The copy's children come from defaultSource, not from this rule; only advanced is taken
        /// from this instance. defaultSource must be a PolygonConnectStyleData, or the cast throws.
        /// </summary>
        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            var copy = new PolygonConnectStyleData((PolygonConnectStyleData)defaultSource)
            {
                advanced = Advanced
            };

            // Scope data is carried over only when skipScope is false; otherwise the copy keeps
            // its default scopes.
            if (!skipScope)
            {
                copy.padsScope = PadsScope;
                copy.ScopeParts.AddRage(ScopeParts.Copy());
            }

            return copy;
        }
        /// <summary>
        /// Both overrides return empty lists, so the rule itself registers no property states;
        /// per-property state is held by the child styles.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            var stateData = new List<PropertyState>()
            {
            };

            return stateData;
        }
        
        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            var stateData = new List<PropertyState>()
            {
            };

            return stateData;
        }
        
        /// <summary>
        /// Accepts the scope types the base reports as available plus PadsOnNet and Connectivity,
        /// then checks the requested scopes against that set.
        /// </summary>
        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            var supportedScopes = GetAvailableScopeTypes()
                .Union(new [] { ScopeType.PadsOnNet, ScopeType.Connectivity })
                .ToArray();

            return ScopeTypesValidation(availableScopes, supportedScopes);
        }
        
        /// <summary>
        /// After the base stores the value, the same value is written through the property of the
        /// same name on the original and mirrored rules, unless the name is empty or MeasureTo.
        /// </summary>
        public override void SetScopeData(ref IScopeData source, IScopeData value, ScopeType fallbackScopeType,
            [CallerMemberName] string propertyName = null)
        {
            if (isUpdatingProperty)
            {
                return;
            }

            isUpdatingProperty = true;
            try
            {
                base.SetScopeData(ref source, value, fallbackScopeType, propertyName);

                if (string.IsNullOrEmpty(propertyName) || propertyName == "MeasureTo")
                {
                    return;
                }

                Action<PolygonConnectStyleData, IScopeData> setter;
                // Reuses the cached setter for this name, so reflection or expression building
                // happens only on the first call.
                if (propertySetterMap.ContainsKey(propertyName))
                {
                    setter = propertySetterMap[propertyName] as Action<PolygonConnectStyleData, IScopeData>;
                }
                else
                {
                    setter = ExpressionExtensions.GetPropSetter<PolygonConnectStyleData, IScopeData>(propertyName);
                    propertySetterMap.Add(propertyName, setter);
                }

                // The original rule is cast to PolygonConnectStyleData, so the cast throws unless
                // that rule really is one.
                if (OriginalRule is not null && setter is not null)
                {
                    setter((PolygonConnectStyleData)OriginalRule, value);
                }

                // The setter is invoked only when it is non-null; the mirrored rule must also be a
                // PolygonConnectStyleData.
                if (MirroredRule is not null)
                {
                    setter?.Invoke((PolygonConnectStyleData)MirroredRule, value);
                }
            }
            finally
            {
                // Resetting in finally keeps an exception from leaving the guard set and blocking
                // every later scope update.
                isUpdatingProperty = false;
            }
        }
        
        /// <summary>
        /// When a child style changes, the new value is written into the property of the same name
        /// on this rule's child of the same Type; changes from any other sender go to the base
        /// handler.
        /// </summary>
        protected override void OnTemplateRuleDataChanging(object sender, PropertyChangingEventArgs e)
        {
            if (isPolygonConnectStyleUpdatingProperty)
            {
                return;
            }

            // Also skipped while the base reports a property update in progress or when the change
            // was cancelled.
            if (IsUpdatingProperty || e.Cancel)
            {
                return;
            }

            isPolygonConnectStyleUpdatingProperty = true;
            try
            {
                // Returning here still runs the finally block, so the guard flag is cleared.
                if (string.IsNullOrEmpty(e.Change.PropertyName))
                {
                    return;
                }
                
                if (sender is PolygonConnectStyleByTypeData part)
                {
                    var propertyName = e.Change.PropertyName;

                    var polygonConnect = PolygonConnectStyle.FirstOrDefault(x => x.Type == part.Type);

                    if (polygonConnect == null)
                    {
                        return;
                    }

                    // Returns null when no setter matches the name and value, and the change is
                    // then ignored.
                    var propSetter = ExpressionExtensions.GetPropSetter(propertyName, polygonConnect, e.Change.NewValue);

                    if (propSetter == null)
                    {
                        return;
                    }
                    
                    propSetter.DynamicInvoke(polygonConnect, e.Change.NewValue);
                }
                else
                {
                    base.OnTemplateRuleDataChanging(sender, e);
                }
            }
            finally
            {
                isPolygonConnectStyleUpdatingProperty = false;
            }
        }
    }
}
