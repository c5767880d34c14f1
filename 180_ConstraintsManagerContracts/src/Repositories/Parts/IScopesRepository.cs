/*
 * Contract for the scope repository. It covers setting up scopes from a document and an
 * IScopeHierarchyInfo, and creating, adding, updating and removing class, diff-pair, xNet and
 * pin-pair scopes. It also covers packing scopes to strings and finding them again, and room
 * instance id links. Most mutating members take the constraint document, often with UndoItem on
 * the document and scope parameters. Setup and lookup members carry IgnoreTrackModification. None
 * of the Create methods takes a document, while Add methods such as AddPinPair take a document
 * together with an existing scope.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Attributes;
using ConstraintsManager.Contracts.Services;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.Repositories.Parts
{
    public interface IScopesRepository
    {
        [IgnoreTrackModification]
        void InitializeScopes(IConstraintDocument constraintDocument, IScopeHierarchyInfo hierarchy);

        /// <summary>
        /// newClassScopes, isPredefined and isNew default to null, false and false, so a plain call
        /// needs only the document, type, identity and name.
        /// </summary>
        IScopeData AddClassScope([UndoItem] IConstraintDocument document, ScopeType scopeType, string identity, string name, string[] newClassScopes = null, bool isPredefined = false, bool isNew = false);

        /// <summary>
        /// The class scope and the pair scope are passed separately, and diffPairScopes maps each
        /// DiffPairNetType to its scope through a read-only dictionary.
        /// </summary>
        void AddDiffPairScope([UndoItem] IConstraintDocument document, IScopeData diffPairClass, IScopeData diffPair, IReadOnlyDictionary<DiffPairNetType, IScopeData> diffPairScopes);

        void AddxNetScope([UndoItem] IConstraintDocument document, string xNetName, IEnumerable<string> xNetScopes, IEnumerable<IConstraintNodeData> xNetNodes);

        void MarkxNetAsRemoved([UndoItem] IConstraintDocument document, [UndoItem] IScopeData xNet);

        /// <summary>
        /// The name and the existing diff pair scopes come from the caller. No document is passed,
        /// and the call carries IgnoreTrackModification.
        /// </summary>
        [IgnoreTrackModification]
        IScopeData CreateDiffPairScope(string name, IEnumerable<IScopeData> existingDiffPairsScope);

        void RemoveClassScope(IConstraintDocument document, IScopeData scopeClass);

        void AddScopeToClass(IConstraintDocument document, IScopeData scope, IScopeData classScope);

        void RemoveScopeFromClass(IConstraintDocument document, IScopeData scope, IScopeData classScope);

        void AddNetsToScope(IConstraintDocument document, IScopeData sourceNet, IScopeData parentScope);

        /// <summary>
        /// MarkScopeAsNew carries IgnoreTrackModification but MarkScopeAsSaved below it does not,
        /// so the two are treated differently by whatever reads that attribute.
        /// </summary>
        [IgnoreTrackModification]
        void MarkScopeAsNew(IScopeData scopeData);
        void MarkScopeAsSaved(IScopeData scopeData);

        /// <summary>
        /// The change is described as two lists of element strings, added and removed, rather than
        /// as scope objects.
        /// </summary>
        void UpdateClassScope([UndoItem] IConstraintDocument document, [UndoItem] IScopeData scope, List<string> addedElements, List<string> removedElements);

        IScopeData CreateClassScope(ScopeType scopeType, List<string> classNames);

        void MarkScopeAsRemoved([UndoItem] IConstraintDocument document, [UndoItem] IScopeData scope);

        void MarkDiffPairAsRemoved([UndoItem] IConstraintDocument document, [UndoItem] IScopeData scope);

        /// <summary>
        /// This is the only member here whose IgnoreTrackModification sets IsCustomLogic to true.
        /// </summary>
        [IgnoreTrackModification(IsCustomLogic = true)]
        void UpdateScopeName(IScopeData scope, string name);

        [IgnoreTrackModification]
        IScopeData GetDefaultScope(ScopeType scope);

        void ReplaceScopeToLinkedScope(IConstraintDocument document, IExpressionScopeData data);

        void UpdateScope(IConstraintDocument constraintDocument, [UndoItem] IScopeData scope, string name, string[] newClassScopes);

        [IgnoreTrackModification]
        string GetClassScopeIdentityByName(ScopeType scopeType, string className);

        void AddPinPair([UndoItem] IConstraintDocument constraintDocument, [UndoItem] IScopeData pinPair, IReadOnlyList<IScopeData> primitives);

        void RemovePinPair([UndoItem] IConstraintDocument constraintDocument, [UndoItem] IScopeData pinPair);

        IScopeData CreatePinPairScope(string name);

        /// <summary>
        /// withoutDocModification defaults to false.
        /// </summary>
        IScopeData CreatePinPairPrimitiveScope(string name, bool withoutDocModification = false);

        /// <summary>
        /// The three from-to values are passed as plain integers, and the interface does not fix
        /// their meaning.
        /// </summary>
        IConstraintNodeData CreateConstraintNodeData(string designator, bool isDiscreteComponent, string pinUniqueId, string componentUniqueId, int fromToRole, int fromToOrderId, int fromToIndex);

        void DetachScopeFromClass([UndoItem] IConstraintDocument document, IScopeData scope, [UndoItem] IScopeData classScope);

        /// <summary>
        /// The room instance id is a uint linked to one scope. ClearRoomInstanceIdToScopes takes
        /// only the document, with no id or scope.
        /// </summary>
        [IgnoreTrackModification]
        void AddRoomInstanceIdToScope(IConstraintDocument document, uint instanceId, IScopeData scope);

        [IgnoreTrackModification]
        void ClearRoomInstanceIdToScopes(IConstraintDocument document);

        /// <summary>
        /// Unlike the other members, this one also takes the whole IRepository besides the document
        /// and scope.
        /// </summary>
        void RemoveAllRulesFromScope([UndoItem] IConstraintDocument document, IScopeData scope, IRepository repositories);

        /// <summary>
        /// PackScopeData and UnpackScopeData convert a scope to a string and back. The
        /// FindScopeData and TryFindScopeData overloads accept either form.
        /// </summary>
        [IgnoreTrackModification]
        string PackScopeData(IScopeData scopeData);

        [IgnoreTrackModification]
        IScopeData UnpackScopeData(string packedData);

        /// <summary>
        /// Every find overload also takes an IScopesRepository argument, which the caller passes
        /// explicitly.
        /// </summary>
        [IgnoreTrackModification]
        IScopeData FindScopeData(IConstraintDocument document, string packedData, IScopesRepository scopesRepository);

        [IgnoreTrackModification]
        IScopeData FindScopeData(IConstraintDocument document, IScopeData unpackedScope, IScopesRepository scopesRepository);

        /// <summary>
        /// The Try variants report success as a bool and return the scope through the out
        /// parameter.
        /// </summary>
        [IgnoreTrackModification]
        bool TryFindScopeData(IConstraintDocument document, string packedData, IScopesRepository scopesRepository, out IScopeData scopeData);

        [IgnoreTrackModification]
        bool TryFindScopeData(IConstraintDocument document, IScopeData unpackedScope, IScopesRepository scopesRepository, out IScopeData scopeData);
    }
}
