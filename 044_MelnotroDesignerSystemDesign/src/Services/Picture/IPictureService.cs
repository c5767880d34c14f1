using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.Services.Picture
{
    /// <summary>
    /// Keeps a picture's rectangle in its image's aspect ratio.
    /// </summary>
    public interface IPictureService
    {
        void SetMaintainAspectRatio(PictureDocumentItem picture);
    }
}
