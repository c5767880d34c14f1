/*
 * Holds an immutable pairing of a model source with a name.
 */
namespace SimModel.Models;

public struct ModelSourceModel
{
    public ModelSourceModel(ModelSource source, string name)
    {
        Source = source;
        Name = name;
    }

    public ModelSource Source { get; }
    
    public string Name { get; }
}
