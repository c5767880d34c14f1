/*
 * Wraps a schematic implementation record, reading its model name, type, current flag and
 * description once and storing a null description as empty; the copy constructor duplicates these
 * values.
 */
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Har.Base.Design;

public class HarnessImplementation
{
    public ISchDataImplementation DataObject { get; }
    public string ModelName { get; }
    public string ModelType { get; }
    public bool IsCurrent { get; }
    public string Description { get; }

    public HarnessImplementation(ISchDataImplementation dataObject)
    {
        DataObject = dataObject;
        ModelName = dataObject.GetModelName();
        ModelType = dataObject.GetModelType();
        IsCurrent = dataObject.GetIsCurrent();
        Description = dataObject.GetDescription() ?? string.Empty;
    }

    /// <summary>
    /// The copy keeps the source's data object instead of reading a new one.
    /// </summary>
    public HarnessImplementation(HarnessImplementation harnessImplementation)
    {
        DataObject = harnessImplementation.DataObject;
        ModelName = harnessImplementation.ModelName;
        ModelType = harnessImplementation.ModelType;
        IsCurrent = harnessImplementation.IsCurrent;
        Description = harnessImplementation.Description;
    }
}
