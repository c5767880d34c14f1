/*
 * Base for component result records: each instance gets a new GUID string as Id, subclasses set
 * ComponentPin, and unoverridden results have empty names and fail IsPassCriteria.
 */
using System;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel;

internal abstract class ComponentPinResultDataModel : IComponentPinResultDataModel
{
    private readonly IList<IPinDetailResultDataModel> pinDetailResults = new List<IPinDetailResultDataModel>();

    protected ComponentPinResultDataModel()
    {
        Id = Guid.NewGuid().ToString();
    }

    public string Id { get; }

    public IComponentPinDataModel ComponentPin { get; protected set; }

    public virtual string ModelTypeName { get; } = string.Empty;

    public virtual string ReferenceDesignators => string.Empty;

    public virtual bool IsPassCriteria => false;

    /// <summary>
    /// Both views return the same list, so pin details added through the IList show up here too.
    /// </summary>
    IEnumerable<IPinDetailResultDataModel> IComponentPinResultDataModel.PinDetailResults => this.pinDetailResults;

    public IList<IPinDetailResultDataModel> PinDetailResults => this.pinDetailResults;
}
