/*
 * Gathers proposed model changes grouped by model type, called kind here, plus at most one current
 * change per kind. Per-model changes live in a SortedDictionary, so GetKinds(index) and KindsCount
 * walk kinds in the dictionary's sorted key order. AddCurrentChange also registers its kind there,
 * so kinds with only a current change still appear. In both adders the first entry wins and later
 * duplicates are ignored.
 */
namespace Melnotro.Sch.Base.UDM.Adapters;

using System;
using System.Collections.Generic;
using System.Linq;
using RT_Workspace;

public sealed class ModelChangesAdapter : IModelChanges
{
    private readonly SortedDictionary<string, List<ModelChangeAdapter>> changes;
    /// <summary>
    /// Holds one entry per model type, with keys matched case-sensitively. Model names within a
    /// kind, by contrast, are compared ignoring case by ChangeForName.
    /// </summary>
    private readonly Dictionary<string, CurrentModelChangeAdapter> currentChanges;

    public ModelChangesAdapter()
    {
        changes = new SortedDictionary<string, List<ModelChangeAdapter>>();
        currentChanges = new Dictionary<string, CurrentModelChangeAdapter>();
    }

    public string GetKinds(int index)
    {
        // ElementAt walks the sorted dictionary from the start. An index outside 0..KindsCount()-1
        // throws ArgumentOutOfRangeException.
        return changes.ElementAt(index).Key;
    }

    public IModelChange GetChanges(string kind, int index)
    {
        if (kind == null || !changes.TryGetValue(kind, out var changedModels))
        {
            return null;
        }

        return changedModels[index];
    }

    public void Clear()
    {
        changes.Clear();
        currentChanges.Clear();
    }

    /// <summary>
    /// Name and type come from origModel when present, else from newModel; nothing is stored when
    /// both are null. A second change for the same name within one type, compared ignoring case, is
    /// dropped.
    /// </summary>
    public void AddChange(IComponentImplementation origModel, IComponentImplementation newModel, string origDescr, string newDescr, bool enabled)
    {
        IComponentImplementation model = origModel ?? newModel;
        if (model == null)
        {
            return;
        }

        string name = model.DM_ModelName();
        string type = model.DM_ModelType();

        IModelChange existing = ChangeForName(type, name);
        if (existing != null)
        {
            return;
        }

        var change = new ModelChangeAdapter();
        change.SetOrigModel(origModel);
        change.SetOrigDescr(origDescr);
        change.SetNewModel(newModel);
        change.SetNewDescr(newDescr);
        change.SetEnabled(enabled);
        change.SetModelName(name);

        // GetListForKind gives null for a null type, in which case the change is discarded.
        GetListForKind(type)?.Add(change);
    }

    public void AddCurrentChange(string origName, string newName, string modelType, IComponentImplementation newModel, bool enabled)
    {
        if (modelType == null)
        {
            return;
        }

        ICurrentModelChange existing = CurrentChange(modelType);
        if (existing != null)
        {
            return;
        }

        var change = new CurrentModelChangeAdapter();

        change.SetNewModelName(newName);
        change.SetOrigModelName(origName);
        change.SetModelType(modelType);
        change.SetEnabled(enabled);
        change.SetNewModel(newModel);

        // Creates an empty change list for the kind, so KindsCount counts it even without
        // per-model changes.
        _ = GetListForKind(modelType);
        currentChanges.Add(modelType, change);
    }

    public IModelChange ChangeForName(string kind, string name)
    {
        if (kind == null || !changes.TryGetValue(kind, out var changedModels))
        {
            return null;
        }

        return changedModels.FirstOrDefault(c => string.Equals(c.GetModelName(), name, StringComparison.OrdinalIgnoreCase));
    }

    public int ChangesCount(string kind)
    {
        if (kind == null || !changes.TryGetValue(kind, out var changedModels))
        {
            return 0;
        }

        return changedModels.Count;
    }

    public int KindsCount()
    {
        return changes.Count;
    }

    public ICurrentModelChange CurrentChange(string kind)
    {
        if (kind == null || !currentChanges.TryGetValue(kind, out var changedModel))
        {
            return null;
        }

        return changedModel;
    }

    private List<ModelChangeAdapter> GetListForKind(string kind)
    {
        if (kind == null)
        {
            return null;
        }

        if (!changes.TryGetValue(kind, out var changeList))
        {
            changeList = new List<ModelChangeAdapter>();
            changes.Add(kind, changeList);
        }

        return changeList;
    }
}
