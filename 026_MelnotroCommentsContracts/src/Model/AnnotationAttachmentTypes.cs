/*
 * Holds the lowercase string keys that name annotation attachment kinds: image, file, screenshot
 * and drawing.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public static class AnnotationAttachmentTypes
    {
        public const string Image = "image";
        public const string File = "file";
        public const string Screenshot = "screenshot";
        public const string Drawing = "drawing";
    }
}
