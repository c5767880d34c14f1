namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// A behaviour that a view model of the panel is given (the views' BaseBehavior is one).
    /// </summary>
    public interface IBehavior
    {
    }
}
