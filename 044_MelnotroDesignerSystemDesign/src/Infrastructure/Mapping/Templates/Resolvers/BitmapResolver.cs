/*
 * Resolves a picture item's bitmap from a file name read off the image primitive at a configured
 * property path. The file is looked up in the folder of the sheet template's file. Null is
 * returned whenever the name or folder is missing or the file does not exist.
 */
using System.IO;
using AutoMapper;
using Melnotro.Designer.Templates.Primitives;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Helpers;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates.Resolvers
{
    public class BitmapResolver : BaseTemplateResolver<ImageTemplatePrimitive, PictureDocumentItem, System.Drawing.Bitmap>
    {
        private readonly string propertyPath;

        public BitmapResolver(string propertyPath)
        {
            this.propertyPath = propertyPath;
        }

        public override System.Drawing.Bitmap Resolve(ImageTemplatePrimitive primitive, PictureDocumentItem destination, System.Drawing.Bitmap destMember, ResolutionContext context)
        {
            object fileValue = ObjectHelper.GetPropertyValue(primitive, propertyPath);
            if (fileValue == null)
            {
                return null;
            }
            var fileName = (string)fileValue;

            // Only the directory part of TemplateFileName is kept, and the image name is treated
            // as relative to it. For example, template "C:\t\a.tpl" with name "logo.bmp" gives
            // "C:\t\logo.bmp".
            string templateDirectory = Path.GetDirectoryName(GetSheetTemplate(context).Properties.TemplateFileName ?? string.Empty) ?? string.Empty;

            // A template with no file name gives an empty directory here, so an image is loaded
            // only when the template file's location is known.
            if (string.IsNullOrEmpty(templateDirectory) || string.IsNullOrEmpty(fileName)) { return null; }

            string fullFileName = Path.Combine(templateDirectory, fileName);

            if (File.Exists(fullFileName))
            {
                return new System.Drawing.Bitmap(fullFileName);
            }
            return null;
        }
    }
}
