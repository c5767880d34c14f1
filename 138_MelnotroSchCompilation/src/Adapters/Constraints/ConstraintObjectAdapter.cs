/*
 * Base for adapters that own constraints, constraint set ids and directive constraints, each held
 * in a local collection. Edits go to the shared constraints data editor first. The local
 * collections and the change callback are updated only when the editor reports success or returns
 * data. Before any write that may add data, subclasses are asked through
 * RegisterObjectInConstraintsData to make sure the object exists in that data. Constraints are
 * kept in a list for index access and in a map keyed by id for lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public abstract class ConstraintObjectAdapter : ISchConstraintObject
{
    public Guid ObjectId { get; }
    
    public DocumentFlattenedAdapter OwnerDocumentAdapter { get; }
    
    public IConstraintsDataEditor ConstraintsDataEditor { get; }
    
    protected Action RegisterConstraintsDataChange { get; }
    
    public IReadOnlyList<ConstraintAdapter> ConstraintAdapters => constraintAdapters;
    
    protected ConstraintObjectAdapter(
        Guid objectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange)
    {
        ObjectId = objectId;
        OwnerDocumentAdapter = ownerDocumentAdapter;
        ConstraintsDataEditor = constraintsDataEditor;
        RegisterConstraintsDataChange = registerConstraintsDataChange;
    }
    
    public abstract string GetName();
    
    public abstract string GetScopeExpression();
    
    public abstract void RegisterObjectInConstraintsData();
    
    /// <summary>
    /// Defaults to 0. Subclasses can override it to report another matrix item type.
    /// </summary>
    public virtual uint GetMatrixItemType()
    {
        return 0;
    }

    public ISchConstraint? GetConstraint(Guid guid)
    {
        // Returns null for an id that is not in the map. Directive constraints are never found
        // here because they are not added to the map.
        return constraintAdaptersMap.TryGetValue(guid, out ConstraintAdapter? constraintAdapter) ? constraintAdapter : null;
    }

    public ISchConstraint GetConstraint(int index)
    {
        return constraintAdapters[index];
    }

    public int GetConstraintCount()
    {
        return constraintAdapters.Count;
    }

    /// <summary>
    /// Adds the constraint locally only, without the editor. An id already present in the map makes
    /// Dictionary.Add throw.
    /// </summary>
    public void AddConstraint(ConstraintAdapter constraintAdapter)
    {
        constraintAdapters.Add(constraintAdapter);
        constraintAdaptersMap.Add(constraintAdapter.GetObjectId(), constraintAdapter);
    }

    public ISchConstraint? AddOrUpdateConstraint(
        string uniqueId,
        int kind,
        string name,
        string description,
        string scope1,
        string scope2,
        string comment,
        string attributes,
        bool preserveRule)
    {
        // Example: "a|b" becomes ["a", "b"], and an empty string becomes a single empty element.
        var attributesList = attributes.Split('|').ToList();

        // An unparsable id is replaced with a fresh Guid. That id cannot be in the map, so the
        // call always goes to the editor.
        if (!Guid.TryParse(uniqueId, out Guid guid))
        {
            guid = Guid.NewGuid();
        }
        
        // A known constraint is kept without touching the data when preserveRule is set or its
        // values already match. Clearing ShouldBeRemoved marks it as still wanted.
        if (constraintAdaptersMap.TryGetValue(guid, out var constraintAdapter)
            && (preserveRule || constraintAdapter.Equals(
                guid,
                kind,
                name,
                description,
                scope1,
                scope2,
                comment,
                attributesList)))
        {
            constraintAdapter.ShouldBeRemoved = false;
        }
        else
        {
            RegisterObjectInConstraintsData();
            
            // The editor returns the stored constraint when it added or changed one, and null when
            // nothing changed.
            var newlyAddedOrUpdatedConstraint = ConstraintsDataEditor.AddOrUpdateConstraint(
                ObjectId,
                guid,
                kind,
                name,
                description,
                scope1,
                scope2,
                comment,
                attributesList);
            if (newlyAddedOrUpdatedConstraint is not null)
            {
                RegisterConstraintsDataChange();
                
                // An existing adapter is refreshed in place and the method returns null. Only a
                // newly created adapter is returned, so a non-null result means a new constraint
                // was added.
                if (constraintAdapter is not null)
                {
                    constraintAdapter.ShouldBeRemoved = false;
                    constraintAdapter.CopyFromConstraint(newlyAddedOrUpdatedConstraint);
                }
                else
                {
                    constraintAdapter = ConstraintAdapter.FromConstraint(newlyAddedOrUpdatedConstraint, this);
                    constraintAdapters.Add(constraintAdapter);
                    constraintAdaptersMap.Add(constraintAdapter.GetObjectId(), constraintAdapter);

                    return constraintAdapter;
                }
            }
        }

        return null;
    }

    public bool RemoveConstraint(ISchConstraint constraint)
    {
        if (constraint is ConstraintAdapter constraintAdapter
            && ConstraintsDataEditor.RemoveConstraint(ObjectId, constraintAdapter.GetObjectId()))
        {
            RegisterConstraintsDataChange();
            return constraintAdapters.Remove(constraintAdapter)
                && constraintAdaptersMap.Remove(constraintAdapter.GetObjectId());
        }
        
        return false;
    }

    /// <summary>
    /// Appends locally, without the editor and without a duplicate check.
    /// </summary>
    public void AddConstraintSet(Guid id)
    {
        constraintSets.Add(id);
    }
    
    /// <summary>
    /// Returns false for an unparsable id, for an id already in the list, or when the editor does
    /// not add it.
    /// </summary>
    public bool AddConstraintSet(string id)
    {
        if (!Guid.TryParse(id, out Guid parsedId))
        {
            return false;
        }
        
        if (constraintSets.Contains(parsedId))
        {
            return false;
        }

        RegisterObjectInConstraintsData();
        if (ConstraintsDataEditor.AddObjectConstraintSet(ObjectId, parsedId))
        {
            constraintSets.Add(parsedId);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns false for an unparsable id, for an id not in the list, or when the editor does not
    /// remove it. Otherwise it registers the change and drops the id.
    /// </summary>
    public bool RemoveConstraintSet(string id)
    {
        if (!Guid.TryParse(id, out Guid parsedId))
        {
            return false;
        }
        
        if (!constraintSets.Contains(parsedId))
        {
            return false;
        }

        if (ConstraintsDataEditor.RemoveObjectConstraintSet(ObjectId, parsedId))
        {
            RegisterConstraintsDataChange();
            constraintSets.Remove(parsedId);
            return true;
        }

        return false;
    }

    public string GetConstraintSet(int index)
    {
        // The id is formatted with the default Guid format, 32 hex digits in hyphenated groups.
        return constraintSets[index].ToString();
    }

    public int GetConstraintSetCount()
    {
        return constraintSets.Count;
    }

    public bool ClearConstraintSets()
    {
        // The local list is emptied only when the editor reports that it cleared something.
        if (ConstraintsDataEditor.ClearConstraintSets(ObjectId))
        {
            RegisterConstraintsDataChange();
            constraintSets.Clear();
            return true;
        }

        return false;
    }

    public ISchConstraint GetDirectiveConstraint(int index)
    {
        return directiveConstraintAdapters[index];
    }

    public int GetDirectiveConstraintCount()
    {
        return directiveConstraintAdapters.Count;
    }

    /// <summary>
    /// Directive constraints are held in their own list, outside the editor and the id map.
    /// </summary>
    public void AddDirectiveConstraint(ConstraintAdapter directiveConstraintAdapter)
    {
        directiveConstraintAdapters.Add(directiveConstraintAdapter);
    }

    private readonly List<ConstraintAdapter> constraintAdapters = new();
    private readonly Dictionary<Guid, ConstraintAdapter> constraintAdaptersMap = new();
    private readonly List<Guid> constraintSets = new();
    private readonly List<ConstraintAdapter> directiveConstraintAdapters = new();
}
