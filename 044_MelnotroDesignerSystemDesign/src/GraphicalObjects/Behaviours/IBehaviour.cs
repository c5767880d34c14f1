/*
 * Behaviour contract whose only member attaches it to a container drawing item.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public interface IBehaviour
    {
        void InitializeContainer(DrawingDocumentItem container);
    }
}
