// The drawing designer's own composition service (the designer's MEF container), which the designer hands its parts: written
// from its callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public interface IComponentCompositionService
    {
        /// <summary>
        /// Fills the component's imports from the container once.
        /// </summary>
        void SatisfyImportsOnce(object component);
    }
}
