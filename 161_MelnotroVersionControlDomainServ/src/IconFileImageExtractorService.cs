using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melnotro.Dxp.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_ClientServerInterface;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// The host's images through its image service: an image file found by its name, a file's icon
    /// the one of its document kind (32 pixels when large, else 16). Without the service, or an image
    /// of that name or kind, there is none.
    /// </summary>
    public class IconFileImageExtractorService : IIconFileImageExtractorService
    {
        private readonly IClient client;

        public IconFileImageExtractorService(IClient client)
        {
            this.client = client;
        }

        private IImageService ImageService => client.GetClientAPI() as IImageService;

        public string FindFileImage(string imageName) => ImageService?.FindImageByName(imageName, null);

        public ImageSource GetImageFromFileName(string fileName, bool largeIcon)
        {
            var path = ImageService?.GetIconPathFromDocumentKind(client.GetDocumentKindFromDocumentPath(fileName), largeIcon ? ImageSize.x32 : ImageSize.x16);
            return string.IsNullOrEmpty(path) ? null : new BitmapImage(new Uri(path));
        }
    }
}
