namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Service that deals with geometry shape detail level
    /// </summary>
    public interface IDesignShapeService
    {
        /// <summary>
        /// Process <see cref="GeometricShape"/>
        /// </summary>
        /// <param name="shape">source shape</param>
        /// <returns>clone of source <see cref="GeometricShape"/> depended on the detail level service settings</returns>
        GeometricShape PreprocessShape(GeometricShape shape);
    }
}
