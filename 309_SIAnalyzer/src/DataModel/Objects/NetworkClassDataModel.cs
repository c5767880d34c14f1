/*
 * Groups nets, together with their constraint wrappers, into a named class. It holds the
 * simulation specifications assigned to the class and screenshot images attached to it. Built-in
 * specifications are serialized by name. After deserialization, LoadData must look those names up
 * in the specification dictionary before AssignedSpecifications is complete. Custom specifications
 * are serialized whole. Predefined classes persist only their selected nets.
 */
namespace SIAnalyzer.DataModel.Objects;

using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DataModel.Enums;
using Contracts.DataModel.Interfaces.Objects;
using Contracts.DataModel.Interfaces.Results.Processed;
using Newtonsoft.Json;

internal class NetworkClassDataModel : INetworkClassDataModel, ITreeElementInternal
{
    /// <summary>
    /// Non-null only between JSON construction and LoadData.
    /// </summary>
    private List<string> assignedSpecificationNamesTemp;
    private readonly List<INetConstraintsWrapperDataModel> nets = [];

    private readonly List<ISimSpecificationDataModel> assignedSpecifications = [];

    private readonly List<IPcbScreenshotImage> images = [];

    /// <summary>
    /// netConstraintsWrappers must not be null, because List.AddRange throws on null. The other
    /// collections are optional.
    /// </summary>
    [JsonConstructor]
    public NetworkClassDataModel(
        string id,
        string name,
        bool isPredefined,
        IEnumerable<NetConstraintsWrapperDataModel> netConstraintsWrappers,
        NetElementType elementType,
        IEnumerable<string> assignedSpecificationNames,
        IEnumerable<SimSpecificationDataModel> customSpecifications,
        bool isSelected,
        IEnumerable<PcbScreenshotImage> images,
        bool? isDiffPairClass)
    {
        Id = id;
        Name = name;
        IsPredefined = isPredefined;
        nets.AddRange(netConstraintsWrappers);
        ElementType = elementType;
        IsSelected = isSelected;
        if (customSpecifications != null)
            assignedSpecifications.AddRange(customSpecifications);
        // Names are kept alongside any custom specifications and are resolved in LoadData.
        assignedSpecificationNamesTemp = assignedSpecificationNames?.ToList();
        if (images is not null)
            this.images.AddRange(images);
        if (isDiffPairClass.HasValue)
            IsDiffPairClass = isDiffPairClass.Value;
    }

    /// <summary>
    /// Appends the resolved built-in specifications after any custom ones already added. Names with
    /// no dictionary entry are skipped without error. Later calls do nothing once the list is
    /// cleared.
    /// </summary>
    public void LoadData(IReadOnlyDictionary<string, ISimSpecificationDataModel> specifications)
    {
        if (assignedSpecificationNamesTemp is null)
            return;
        foreach (string specName in assignedSpecificationNamesTemp)
            if (specifications.TryGetValue(specName, out ISimSpecificationDataModel spec))
                assignedSpecifications.Add(spec);
        assignedSpecificationNamesTemp = null;
    }

    /// <summary>
    /// Builds an empty class. The xSignal flag selects the element type: true gives
    /// NetXSignalClassElement, false gives NetClassElement.
    /// </summary>
    public NetworkClassDataModel(string id, string name, bool isPredefined, bool isXSignal, bool isDiffPair)
    {
        Id = id;
        Name = name;
        IsPredefined = isPredefined;
        ElementType = isXSignal
            ? NetElementType.NetXSignalClassElement
            : NetElementType.NetClassElement;
        IsDiffPairClass = isDiffPair;
    }

    public string Id { get; }

    public string Name { get; }

    public bool IsPredefined { get; }

    [JsonIgnore]
    public IReadOnlyList<INetConstraintsWrapperDataModel> NetConstraintsWrappers => nets;

    /// <summary>
    /// No bounds check: an index outside 0..Count-1 throws ArgumentOutOfRangeException.
    /// </summary>
    internal void ReplaceItemByIndex(int index, INetConstraintsWrapperDataModel replacement) => 
        nets[index] = replacement;

    /// <summary>
    /// Serialized under the name NetConstraintsWrappers. For a predefined class only selected nets
    /// are written. Cast throws InvalidCastException while enumerating if any element is not a
    /// NetConstraintsWrapperDataModel.
    /// </summary>
    [JsonProperty("NetConstraintsWrappers")]
    public IEnumerable<NetConstraintsWrapperDataModel> SelectedNetConstraintsWrappers =>
        (IsPredefined ? nets.Where(n => n.IsSelected) : nets).Cast<NetConstraintsWrapperDataModel>();

    public void AddNetElement(INetConstraintsWrapperDataModel netElement)
    {
        nets.Add(netElement);
    }

    /// <summary>
    /// Removes only the first matching entry, as List.Remove does.
    /// </summary>
    public void RemoveNetElement(INetConstraintsWrapperDataModel netElement)
    {
        nets.Remove(netElement);
    }

    public bool HasMembers()
    {
        return NetConstraintsWrappers.Any();
    }

    public NetElementType ElementType { get; }
    public bool IsDiffPairClass { get; }

    [JsonIgnore]
    public IReadOnlyList<ISimSpecificationDataModel> AssignedSpecifications => assignedSpecifications;

    public bool IsSelected { get; internal set; }

    /// <summary>
    /// Together with CustomSpecifications this splits the assigned list by type. A Custom spec is
    /// written in full, and any other type is written as its name.
    /// </summary>
    [JsonProperty]
    public IEnumerable<string> AssignedSpecificationNames =>
        assignedSpecifications
            .Where(s => s.SpecificationType != SpecType.Custom)
            .Select(s => s.Name);

    [JsonProperty]
    public IEnumerable<ISimSpecificationDataModel> CustomSpecifications =>
        assignedSpecifications.Where(s => s.SpecificationType == SpecType.Custom);

    public IEnumerable<IPcbScreenshotImage> Images => images;

    /// <summary>
    /// Replaces the whole list and keeps the order given by the caller.
    /// </summary>
    public void SetAssignedSpecifications(IEnumerable<ISimSpecificationDataModel> specifications)
    {
        assignedSpecifications.Clear();
        foreach (ISimSpecificationDataModel spec in specifications)
            assignedSpecifications.Add(spec);
    }

    /// <summary>
    /// Matches by spec Id. Example: with [A, B] and a dictionary {A: A2, B: null}, the list becomes
    /// [A2, null], and RemoveAll then leaves [A2]. Specs with no entry are kept as they are.
    /// </summary>
    public void ReplaceAssignedSpecifications(Dictionary<string, ISimSpecificationDataModel> newSpecsDict)
    {
        for (var i = 0; i < assignedSpecifications.Count; i++)
        {
            ISimSpecificationDataModel spec = assignedSpecifications[i];
            if (newSpecsDict.TryGetValue(spec.Id, out ISimSpecificationDataModel newSpec))
                assignedSpecifications[i] = newSpec;
        }
        assignedSpecifications.RemoveAll(s => s == null);
    }

    public void AddImage(IPcbScreenshotImage image)
    {
        images.Add(image);
    }

    public void RemoveImage(IPcbScreenshotImage image)
    {
        images.Remove(image);
    }

    /// <summary>
    /// Requires the exact runtime type, so a derived instance never equals a base instance.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;
        if (obj.GetType() != GetType())
            return false;

        if (ReferenceEquals(this, obj))
            return true;
        return Equals((NetworkClassDataModel)obj);
    }

    /// <summary>
    /// Two classes count as equal if either the Id or the Name matches. The hash code mixes in both
    /// the Id and the Name, so classes equal by only one of them can hash differently.
    /// </summary>
    protected bool Equals(NetworkClassDataModel other)
    {
        return Id.Equals(other.Id) || Name.Equals(other.Name);
    }

    public override int GetHashCode()
    {
        // Overflow from multiplying by 397 wraps instead of throwing.
        unchecked
        {
            int hashCode = 0;
            hashCode = (hashCode * 397) ^ (Id != null ? Id.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            return hashCode;
        }
    }
}
