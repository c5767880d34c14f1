/*
 * Holds the serializer's injected repositories, an error list, and the lookup tables that reads
 * fill and consult. The repositories are stored once in the constructor, and the methods of the
 * other partial files use them: settings for the unit system, board information for layers and
 * impedances. The tables are instance state, so every read on one instance shares them. ReadAlone
 * fills the layer, stack and impedance tables before a read and clears them afterwards. The four
 * constraint set tables map a set's Guid to the set, so items read after the sets can resolve
 * them.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.Repositories.Parts;

namespace ConstraintsManager.Module.Serialization
{
    /// <summary>
    /// The serializer's collaborators and the lookups one read fills: the board's layers, layer
    /// stacks and impedance profiles, and the constraint sets read so far by identity (the items
    /// read later refer to them).
    /// </summary>
    internal partial class ConstraintDocumentXmlSerializer
    {
        private readonly IBoardInformationRepository boardInformationRepository;
        private readonly IDataProviderRepository dataProviderRepository;
        private readonly IRulesRepository rulesRepository;
        private readonly IScopesRepository scopesRepository;
        private readonly ISettingsRepository settingsRepository;

        /// <summary>
        /// Collects the messages passed to AddError, such as those for rule types a set reader
        /// cannot read.
        /// </summary>
        private readonly List<string> errors = new();
        /// <summary>
        /// A layer is keyed by both its numeric id and its LayerType, so the same id under two
        /// layer types gives two separate entries.
        /// </summary>
        private readonly Dictionary<(uint, LayerType), ILayerData> layersMap = new();
        private readonly Dictionary<Guid, ILayerStackData> layerStackMap = new();
        /// <summary>
        /// Impedance profiles are keyed by Guid and profile type together, so one Guid can map to
        /// different profiles per type.
        /// </summary>
        private readonly Dictionary<(Guid, ImpedanceProfileType), IImpedanceProfileData> impedancesMap = new();
        /// <summary>
        /// Set tables are keyed by the set's Guid parsed from its id attribute; a later set with
        /// the same Guid would collide with an earlier one.
        /// </summary>
        private readonly Dictionary<Guid, IClearanceConstraintSetData> clearanceConstraintSets = new();
        private readonly Dictionary<Guid, IPhysicalConstraintSetData> physicalConstraintSets = new();
        private readonly Dictionary<Guid, IElectricalNetsConstraintSetData> electricalNetsConstraintSets = new();
        private readonly Dictionary<Guid, IElectricalDiffPairsConstraintSetData> electricalDiffPairsConstraintSets = new();

        /// <summary>
        /// The repositories are stored as given, without null checks; a null one fails only when a
        /// method first uses it.
        /// </summary>
        public ConstraintDocumentXmlSerializer(
            IBoardInformationRepository boardInformationRepository,
            IDataProviderRepository dataProviderRepository,
            IRulesRepository rulesRepository,
            IScopesRepository scopesRepository,
            ISettingsRepository settingsRepository)
        {
            this.boardInformationRepository = boardInformationRepository;
            this.dataProviderRepository = dataProviderRepository;
            this.rulesRepository = rulesRepository;
            this.scopesRepository = scopesRepository;
            this.settingsRepository = settingsRepository;
        }
    }
}
