/*
 * Reference designator name tied to a component.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class RefDes : BaseObject
{
    public RefDes(string name, Component component)
    {
        Name = name;
        Component = component;
    }

    public string Name { get; }

    public Component Component { get; }
}
