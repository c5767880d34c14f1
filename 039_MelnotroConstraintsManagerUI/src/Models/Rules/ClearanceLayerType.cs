namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// The rows of a clearance rule's top, middle and bottom layer values, in the order the width
    /// rule numbers them.
    /// </summary>
    public enum ClearanceLayerType
    {
        Top,
        Middle,
        Bottom
    }
}
