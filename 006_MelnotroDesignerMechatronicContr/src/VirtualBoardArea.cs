namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// A board area the design derives rather than holds as drawn; the change detection leaves it
    /// out of the keep-out comparison.
    /// </summary>
    public class VirtualBoardArea : BoardArea
    {
    }
}
