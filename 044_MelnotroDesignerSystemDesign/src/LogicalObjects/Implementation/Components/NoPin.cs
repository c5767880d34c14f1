namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components
{
    /// <summary>
    /// Pin that acts as pin for NoConnect temporary component
    /// </summary>
    public class NoPin : Pin
    {
        private Component component;

        /// <summary>
        /// Every NoPin shares the id -1000, so Pin.Equals by id treats any two NoPins as equal.
        /// </summary>
        public NoPin() : base(-1000)
        {
        }

        /// <summary>
        /// The component is set explicitly instead of coming from Owner, because a NoPin is not
        /// added to a container.
        /// </summary>
        public override Component Component => component;

        public void SetComponent(Component component)
        {
            this.component = component;
        }
    }
}
