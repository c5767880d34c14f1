/*
 * Represents one component pin: its owning component, designator, net name, descriptor, unique ID
 * and fixed coordinates.
 */
namespace PDNA.DataModel;

public class PinObject : PdnaObjectBase
{
    private string designator;

    private string descriptor;

    private string net;

    private ComponentObject component;

    public string Designator
    {
        get
        {
            return designator;
        }
        set
        {
            designator = value;
        }
    }

    public string Descriptor
    {
        get
        {
            return descriptor;
        }
        set
        {
            descriptor = value;
        }
    }

    /// <summary>
    /// Holds a net name, not a NetObject. ComponentObject matches it against NetObject.Name.
    /// </summary>
    public string Net
    {
        get
        {
            return net;
        }
        set
        {
            net = value;
        }
    }

    public ComponentObject Component
    {
        get
        {
            return component;
        }
        set
        {
            component = value;
        }
    }

    /// <summary>
    /// Only the constructor sets X and Y. BoardInformation.GetOdbPinDesignator compares them with
    /// rename records.
    /// </summary>
    public int X { get; private set; }

    public int Y { get; private set; }

    public string Name { get; set; }

    public PinObject(ComponentObject comp, string designator, string net, string descriptor, string uniqueId, int x, int y)
        : base(uniqueId)
    {
        component = comp;
        this.designator = designator;
        this.net = net;
        this.descriptor = descriptor;
        X = x;
        Y = y;
    }

    public override string ToString()
    {
        // Returns the descriptor, the same text that TerminalModelUtils matches pin strings
        // against.
        return descriptor;
    }
}
