/*
 * Uploads an image file to SelsaRix as a thumbnail of a BOM or custom object. The image is loaded,
 * passed to ImageHelper.TimAndResizeImage with 300 by 300, re-encoded as PNG and sent through the
 * web service. The constructor requests a token as soon as the service client exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelsaRix.GarmeTia;
using SelsaRix.InternalLogger;
using System.Drawing;

namespace SelsaRix.UploaderStorage
{
    public class SelsaRixStorage : IStorage
    {
        private readonly SelsaRixWebService _api;

        public EStorageType Type { get { return EStorageType.SelsaRix; } }

        public SelsaRixStorage(string login, string password, string baseURL)
        {
            _api = new SelsaRixWebService(login, password, baseURL);
            _api.GetToken(true);
        }

        public void Dispose()
        {
        }

        public string Share(IStorageFile sFile)
        {
            return string.Empty; // SelsaRix doesn't support sharing
        }

        public string Upload(IStorageFile sFile, string projectName)
        {
            string filePath = sFile.FilePath;
            string bomId = sFile.BomId;
            Log.Debug("SelsaRix.Upload() path:'{0}'. bomDocument:'{1}'", filePath, bomId);
            string imageName = Path.GetFileName(filePath);
            // Every type except "CustomObjectDocument" becomes "bom", so SendImage receives one of
            // those two values.
            string bomType = (sFile.BomDocumentType != "CustomObjectDocument") ? "bom" : sFile.BomDocumentType;
            byte[] imageData; 

            using (System.Drawing.Bitmap img = new System.Drawing.Bitmap(filePath))
            { 
                using (Image img2 = ImageHelper.TimAndResizeImage(img, 300, 300))
                using (MemoryStream ms = new MemoryStream())
                {
                    img2.Save(ms, System.Drawing.Imaging.ImageFormat.Png); 
                    imageData = ms.ToArray(); 
                }
            }
           
            SendImage(bomType, bomId, imageName, imageData);
            // The result is only the file name, not a link.
            return imageName;
        }

        public void SetReferences(IEnumerable<IStorageFile> references, Action<IStorageFile> updateReferenceProvider)
        {
        }

        /// <summary>
        /// Wraps the single image in a name-to-bytes dictionary and picks the import call by
        /// bomType. Any value other than "catalog" or "bom" goes to the custom object import.
        /// </summary>
        private void SendImage(string bomType, string bomId, string imageName, byte[] img)
        {
            Dictionary<string, byte[]> images = new Dictionary<string, byte[]>();
            images.Add(imageName, img);
            if ("catalog".Equals(bomType))

                _api.ImportPartCatalogThumbnails(bomId, images);

            else if ("bom".Equals(bomType))

                _api.ImportBOMThumbnails(bomId, images);

            else
                _api.ImportCustomObjectThumbnails(bomId, images);
        }
    }
}
