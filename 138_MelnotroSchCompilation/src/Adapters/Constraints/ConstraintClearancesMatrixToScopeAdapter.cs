/*
 * Represents the "to" side of a clearances matrix pair under one from-scope. It holds a default
 * constraint, a list of further constraints and an optional constraint set id. The list and a map
 * keyed by object id are kept in step for fast lookups by unique id. Every editor call passes the
 * owner from-scope's id and this id, so OwnerFromScopeAdapter must be set before any editing
 * method runs. Each add-or-update path clears ShouldBeRemoved on the adapter it touches, and
 * PreserveCurrentConstraints does the same for all of them while optionally rewriting one
 * attribute.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintClearancesMatrixToScopeAdapter : ConstraintClearancesMatrixScopeAdapter, ISchConstraintClearancesMatrixToScope
{
    /// <summary>
    /// Editing methods dereference this with '!'. A null value makes them throw a
    /// NullReferenceException.
    /// </summary>
    public ConstraintClearancesMatrixFromScopeAdapter? OwnerFromScopeAdapter { get; set; }

    /// <summary>
    /// Guid.Empty means no constraint set is assigned. The value changes only through
    /// SetConstraintSet, after the editor accepts it.
    /// </summary>
    public Guid ConstraintSetId { get; private set; }

    /// <summary>
    /// The constructor does not put the default constraint in _constraintAdapters or the map. It is
    /// reached through the default-specific methods and GetConstraintAdaptersWithDefault.
    /// </summary>
    private readonly ConstraintClearancesMatrixConstraintAdapter _defaultConstraintAdapter;
    private readonly List<ConstraintClearancesMatrixConstraintAdapter> _constraintAdapters;
    /// <summary>
    /// Mirrors _constraintAdapters by object id. AddConstraintAdapter and RemoveConstraintAdapter
    /// change both collections together.
    /// </summary>
    private readonly Dictionary<Guid, ConstraintClearancesMatrixConstraintAdapter> _constraintAdaptersMap;

    public ConstraintClearancesMatrixToScopeAdapter(
        Guid objectId,
        ConstraintObjectAdapter? constraintObjectAdapter,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange, Guid constraintSetId,
        ConstraintClearancesMatrixConstraintAdapter defaultConstraintAdapter,
        List<ConstraintClearancesMatrixConstraintAdapter> constraintAdapters)
        : base(objectId, constraintObjectAdapter, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange)
    {
        ConstraintSetId = constraintSetId;
        _defaultConstraintAdapter = defaultConstraintAdapter;
        _constraintAdapters = constraintAdapters;
        // ToDictionary throws ArgumentException on duplicate ids, so the incoming list must have
        // unique object ids.
        _constraintAdaptersMap = _constraintAdapters.ToDictionary(constraintAdapter => constraintAdapter.GetObjectId());

        // Back-links let each constraint adapter find its scopes when it is turned into a rule.
        _defaultConstraintAdapter.OwnerToScopeAdapter = this;
        _constraintAdapters.ForEach(constraintAdapter => constraintAdapter.OwnerToScopeAdapter = this);
    }

    /// <summary>
    /// Wraps the default constraint and each regular constraint, with this to-scope's id as their
    /// owner id, then builds the adapter with the to-scope's stored constraint set id.
    /// </summary>
    public static ConstraintClearancesMatrixToScopeAdapter CreateWithCollectingSubAdapters(
        IConstraintClearancesMatrixToScope toScope,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange,
        ConstraintObjectAdapter? constraintObjectAdapter)
    {
        var toScopeId = toScope.ObjectId;
        var defaultConstraintAdapter = ConstraintClearancesMatrixConstraintAdapter.FromConstraint(toScope.DefaultConstraintClearancesMatrixConstraint, toScopeId, ownerDocumentAdapter, constraintsDataEditor);
        var constraintAdapters = toScope.ConstraintClearancesMatrixConstraints.Select(constraintAdapter => ConstraintClearancesMatrixConstraintAdapter.FromConstraint(constraintAdapter, toScopeId, ownerDocumentAdapter, constraintsDataEditor)).ToList();
        return new ConstraintClearancesMatrixToScopeAdapter(toScopeId, constraintObjectAdapter, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, toScope.ConstraintSetId, defaultConstraintAdapter, constraintAdapters);
    }

    public IReadOnlyList<ConstraintClearancesMatrixConstraintAdapter> GetConstraintAdapters()
    {
        return _constraintAdapters;
    }

    public IEnumerable<ConstraintClearancesMatrixConstraintAdapter> GetConstraintAdaptersWithDefault()
    {
        // Yields the default constraint first, then the list. Concat is deferred, so the sequence
        // reflects the list at enumeration time.
        return _defaultConstraintAdapter.ToSingleItemSequence().Concat(_constraintAdapters);
    }

    public ISchConstraintClearancesMatrixConstraint GetClearancesMatrixDefaultConstraint()
    {
        return _defaultConstraintAdapter;
    }

    public int GetClearancesMatrixConstraintCount()
    {
        return _constraintAdapters.Count;
    }

    public ISchConstraintClearancesMatrixConstraint? GetClearancesMatrixConstraint(int index)
    {
        // The list indexer throws ArgumentOutOfRangeException for an index outside 0 to count
        // minus 1.
        return _constraintAdapters[index];
    }

    public ISchConstraintClearancesMatrixConstraint? AddOrUpdateConstraint(
        string uniqueId, int kind, string name, string description, string scope1, string scope2, string comment,
        string attributes, string overrideClearancePairs, int layerType, uint layerId)
    {
        // A null attributes string gives an empty list, while "" gives one empty entry.
        var attributesList = SplitAttributesString(attributes);
        if (!Guid.TryParse(uniqueId, out Guid constraintId))
        {
            constraintId = Guid.NewGuid();
        }

        // On a miss, TryGetValue leaves constraintAdapter null, so the protected overload below
        // creates a new adapter. On a match with identical values, the adapter is only kept and
        // null is returned.
        if (_constraintAdaptersMap.TryGetValue(constraintId, out var constraintAdapter)
            && constraintAdapter.Equals(constraintId, kind, name, description, scope1, scope2, comment, attributesList, overrideClearancePairs, layerType, layerId))
        {
            constraintAdapter.ShouldBeRemoved = false;
            return null;
        }

        return AddOrUpdateConstraint(constraintId, constraintAdapter, kind, name,
            description, scope1, scope2, comment, attributesList, overrideClearancePairs, layerType, layerId);
    }

    /// <summary>
    /// Marks the default constraint and every listed constraint as kept. When the pad-to-pad flag
    /// changed, each one also gets an attribute rewrite through the editor.
    /// </summary>
    public void PreserveCurrentConstraints(bool ignorePadToPadIsChanged, bool ignorePadToPad)
    {
        foreach (var constraintAdapter in GetConstraintAdaptersWithDefault())
        {
            constraintAdapter.ShouldBeRemoved = false;
            if (ignorePadToPadIsChanged)
            {
                UpdateIgnorePadToPadClearanceInFootprintAttribute(constraintAdapter, ignorePadToPad);
            }
        }
    }

    /// <summary>
    /// The editor write comes first. On success the change is registered, and then an existing
    /// adapter is refreshed in place or a new one is back-linked and added to both the list and the
    /// map. Only a new adapter is returned.
    /// </summary>
    protected virtual ISchConstraintClearancesMatrixConstraint? AddOrUpdateConstraint(Guid constraintId,
        ConstraintClearancesMatrixConstraintAdapter? constraintAdapter, int kind, string name, string description,
        string scope1, string scope2, string comment, IReadOnlyList<string> attributesList, string overrideClearancePairs,
        int layerType, uint layerId)
    {
        var newConstraint = ConstraintsDataEditor.AddOrUpdateConstraintClearancesMatrixConstraint(
            OwnerFromScopeAdapter!.ObjectId, ObjectId, constraintId, kind, name, description, scope1, scope2, comment,
            attributesList, overrideClearancePairs, layerType, layerId, false);
        if (newConstraint != null)
        {
            RegisterConstraintsDataChange();
            if (constraintAdapter != null)
            {
                constraintAdapter.ShouldBeRemoved = false;
                constraintAdapter.CopyFromConstraint(newConstraint);
            }
            else
            {
                constraintAdapter = ConstraintClearancesMatrixConstraintAdapter.FromConstraint(newConstraint,
                    ObjectId, OwnerDocumentAdapter, ConstraintsDataEditor);
                constraintAdapter.OwnerToScopeAdapter = this;
                AddConstraintAdapter(constraintAdapter);
                return constraintAdapter;
            }
        }

        return null;
    }

    /// <summary>
    /// Only updates the existing default constraint. Null is returned when the id does not parse,
    /// when it differs from the default's id, or when all values match. Override clearance pairs
    /// are always compared and written as an empty string.
    /// </summary>
    public ISchConstraintClearancesMatrixConstraint? AddOrUpdateDefaultConstraint(string uniqueId, int kind,
        string name, string description, string scope1, string scope2, string comment, string attributes, int layerType, uint layerId)
    {
        var attributesList = SplitAttributesString(attributes);
        if (!Guid.TryParse(uniqueId, out Guid constraintId) || constraintId != _defaultConstraintAdapter.GetObjectId()
              || _defaultConstraintAdapter.Equals(constraintId, kind, name, description, scope1, scope2, comment, attributesList, string.Empty, layerType, layerId))
        {
            return null;
        }

        return AddOrUpdateDefaultConstraint(constraintId, _defaultConstraintAdapter, kind, name,
            description, scope1, scope2, comment, attributesList, string.Empty, layerType, layerId);
    }

    /// <summary>
    /// Uses the same flow as the regular overload but calls the editor's default-constraint write.
    /// Its callers pass the default adapter, so the else branch runs only if a subclass or other
    /// caller passes null.
    /// </summary>
    protected virtual ISchConstraintClearancesMatrixConstraint? AddOrUpdateDefaultConstraint(Guid constraintId,
        ConstraintClearancesMatrixConstraintAdapter? constraintAdapter, int kind, string name, string description,
        string scope1, string scope2, string comment, IReadOnlyList<string> attributesList, string overrideClearancePairs, int layerType, uint layerId)
    {
        var newConstraint = ConstraintsDataEditor.AddOrUpdateDefaultConstraintClearancesMatrixConstraint(OwnerFromScopeAdapter!.ObjectId,
            ObjectId, constraintId, kind, name, description, scope1, scope2, comment, attributesList, overrideClearancePairs, layerType, layerId, false);
        if (newConstraint != null)
        {
            RegisterConstraintsDataChange();
            if (constraintAdapter != null)
            {
                constraintAdapter.ShouldBeRemoved = false;
                constraintAdapter.CopyFromConstraint(newConstraint);
            }
            else
            {
                constraintAdapter = ConstraintClearancesMatrixConstraintAdapter.FromConstraint(newConstraint,
                    ObjectId, OwnerDocumentAdapter, ConstraintsDataEditor);
                constraintAdapter.OwnerToScopeAdapter = this;
                AddConstraintAdapter(constraintAdapter);
                return constraintAdapter;
            }
        }

        return null;
    }

    /// <summary>
    /// The editor removes the constraint first. The result is true only if the adapter was then
    /// found in both the list and the map.
    /// </summary>
    public virtual bool RemoveConstraint(ISchConstraintClearancesMatrixConstraint constraint)
    {
        if (constraint is ConstraintClearancesMatrixConstraintAdapter constraintAdapter)
        {
            if (ConstraintsDataEditor.RemoveConstraintClearancesMatrixConstraint(OwnerFromScopeAdapter!.ObjectId, ObjectId, constraintAdapter.GetObjectId(), false))
            {
                RegisterConstraintsDataChange();
                return RemoveConstraintAdapter(constraintAdapter);
            }
        }

        return false;
    }

    public string GetConstraintSet()
    {
        // Guid.ToString uses the hyphenated "D" format, and gives all zeros when no set is
        // assigned.
        return ConstraintSetId.ToString();
    }

    public bool SetConstraintSet(string id)
    {
        var constraintSetId = Guid.Empty;
        // Allow 'Guid.Empty'.
        if (!string.IsNullOrEmpty(id) && !Guid.TryParse(id, out constraintSetId))
        {
            // A non-empty id that does not parse is rejected before the editor is called.
            return false;
        }
        
        // The local ConstraintSetId changes only after the editor accepts the new value.
        if (ConstraintsDataEditor.SetConstraintClearancesMatrixConstraintSet(OwnerFromScopeAdapter!.ObjectId, ObjectId, constraintSetId))
        {
            RegisterConstraintsDataChange();
            ConstraintSetId = constraintSetId;
            return true;
        }

        return false;
    }

    protected void AddConstraintAdapter(ConstraintClearancesMatrixConstraintAdapter constraintAdapter)
    {
        _constraintAdapters.Add(constraintAdapter);
        _constraintAdaptersMap.Add(constraintAdapter.GetObjectId(), constraintAdapter);
    }

    protected bool RemoveConstraintAdapter(ConstraintClearancesMatrixConstraintAdapter constraintAdapter)
    {
        // && short-circuits, so if the adapter is not in the list the map is left untouched.
        return _constraintAdapters.Remove(constraintAdapter) && _constraintAdaptersMap.Remove(constraintAdapter.GetObjectId());
    }

    /// <summary>
    /// For example, "A|B" gives ["A","B"] and null gives an empty list. The result is a new,
    /// mutable list.
    /// </summary>
    private List<string> SplitAttributesString(string? attributes)
    {
        var result = attributes?.Split('|').ToList();
        result ??= new List<string>();
        return result;
    }

    /// <summary>
    /// Skips adapters whose unique id is not a Guid. Any entry containing the key text is replaced
    /// with the key followed by "=True" or "=False", from bool.ToString; for example, "…=False"
    /// becomes "…=True" when ignorePadToPad is true. No entry is added if none contains the key.
    /// </summary>
    private void UpdateIgnorePadToPadClearanceInFootprintAttribute(ConstraintClearancesMatrixConstraintAdapter constraintAdapter, bool ignorePadToPad)
    {
        if (!Guid.TryParse(constraintAdapter.GetUniqueId(), out Guid constraintId))
        {
            return;
        }

        var attributesList = SplitAttributesString(constraintAdapter.GetAttributesString());
        for (int i = 0; i < attributesList.Count; i++)
        {
            var attribute = attributesList[i];
            if (attribute.Contains("IGNOREPADTOPADCLEARANCEINFOOTPRINT="))
            {
                attributesList[i] = $"{"IGNOREPADTOPADCLEARANCEINFOOTPRINT"}={ignorePadToPad}";
            }
        }

        // A Guid.Empty id is routed to the default-constraint write and any other id to the
        // regular write. Both calls pass the existing adapter, so it is refreshed in place. The
        // Equals check is skipped, so the editor is called even when nothing changed.
        if (constraintId == Guid.Empty)
        {
            AddOrUpdateDefaultConstraint(constraintId, constraintAdapter, constraintAdapter.GetKind(), constraintAdapter.GetName(), constraintAdapter.GetDescription(),
                constraintAdapter.GetScope1Expression(), constraintAdapter.GetScope2Expression(), constraintAdapter.GetComment(), attributesList, constraintAdapter.GetOverrideClearancePairs(), constraintAdapter.GetLayerType(), constraintAdapter.GetLayerId());
        }
        else
        {
            AddOrUpdateConstraint(constraintId, constraintAdapter, constraintAdapter.GetKind(), constraintAdapter.GetName(), constraintAdapter.GetDescription(),
                constraintAdapter.GetScope1Expression(), constraintAdapter.GetScope2Expression(), constraintAdapter.GetComment(), attributesList, constraintAdapter.GetOverrideClearancePairs(), constraintAdapter.GetLayerType(), constraintAdapter.GetLayerId());
        }
    }
}
