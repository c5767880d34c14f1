namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// How a component body's model is recognised across designs.
    /// </summary>
    public enum BodyShapeModelType
    {
        None,
        ByHash,
    }
}
