/*
 * Compares differential-pair routing rules by adding six per-layer width and gap limits, the
 * uncoupled length, the impedance-driven flag, the impedance profile and three impedance bounds to
 * the base rule properties. Per-layer values are flattened to strings through the board the rule
 * belongs to. The profile is compared and stored by id, and it is shown by a display name looked
 * up on that same board.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;
using Melnotro.Edp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleDiffPairsRoutingComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_DifferentialPairsRoutingRule
    {
        public PcbRuleDiffPairsRoutingComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

        protected override string GetKind(TObj obj) => "RuleDifferentialPairsRouting";

        /// <summary>
        /// Returns null when the rule has no board or when EdpHelper finds no profile for the
        /// rule's id; otherwise it returns the profile's display name. The ImpedanceProfile
        /// property uses this for its user-facing form.
        /// </summary>
        private string GetImpedanceProfileName(TObj obj)
        {
            IPCB_Board board = obj.GetState_Board();
            if (board == null) return null;
            var profile = EdpHelper.GetImpedanceProfileById(board, obj.GetState_ImpedanceProfileId());
            return profile?.GetState_DisplayName();
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // Each width and gap is read per layer through a lambda handed to the base class's
            // GetWidthByLayerAsString. The compared value passes true as the last argument and the
            // metadata passes false.
            RegisterProperty("MinWidth", obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MinWidth(l), true),
                getPropertyMetadataFunc: obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MinWidth(l), false));
            RegisterProperty("MaxWidth", obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MaxWidth(l), true),
                getPropertyMetadataFunc: obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MaxWidth(l), false));
            RegisterProperty("PreferredWidth", obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_PreferedWidth(l), true),
                getPropertyMetadataFunc: obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_PreferedWidth(l), false));
            RegisterProperty("MinGap", obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MinGap(l), true),
                getPropertyMetadataFunc: obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MinGap(l), false));
            RegisterProperty("MaxGap", obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MaxGap(l), true),
                getPropertyMetadataFunc: obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MaxGap(l), false));
            RegisterProperty("PreferredGap", obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_PreferedGap(l), true),
                getPropertyMetadataFunc: obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_PreferedGap(l), false));
            // Unlike the creepage and stub-length sizes, no comparer is passed here; only the size
            // converter is given.
            RegisterProperty("MaxUncoupledLength", obj => obj.GetState_MaxUncoupledLength(), converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxUncoupledLength()));
            RegisterProperty("UseImpedanceProfile", obj => obj.GetState_ImpedanceDriven());
            // This overload takes a two-argument getter. When userRepresentation is true it
            // returns the display name, which may be null; otherwise it returns the raw profile
            // id, and the metadata also keeps that id.
            RegisterProperty<string>("ImpedanceProfile",
                (obj, userRepresentation) => userRepresentation ? GetImpedanceProfileName(obj) : obj.GetState_ImpedanceProfileId(),
                getPropertyMetadataFunc: obj => obj.GetState_ImpedanceProfileId());
            // The three impedance bounds share the parent's impedance comparer and converter, and
            // their metadata is the number written by MathHelper.ToStringInvariant.
            RegisterProperty("MinImpedance", obj => obj.GetState_MinImpedance(), comparer: Parent.ImpedanceComparer, converter: Parent.ImpedanceConverter,
                getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.GetState_MinImpedance()));
            RegisterProperty("MaxImpedance", obj => obj.GetState_MaxImpedance(), comparer: Parent.ImpedanceComparer, converter: Parent.ImpedanceConverter,
                getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.GetState_MaxImpedance()));
            // The preferred bound comes from GetState_FavoredImpedance.
            RegisterProperty("PreferredImpedance", obj => obj.GetState_FavoredImpedance(), comparer: Parent.ImpedanceComparer, converter: Parent.ImpedanceConverter,
                getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.GetState_FavoredImpedance()));
        }
    }
}
