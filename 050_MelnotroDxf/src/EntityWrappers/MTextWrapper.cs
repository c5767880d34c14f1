/*
 * Exposes multiline text's location, height, rotation, width, contents and attachment point for
 * IAcadMText.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public class MTextWrapper : BaseEntityWrapper, IAcadMText
    {
        private MText original;

        public MTextWrapper(MText original) : base(original)
        {
            this.original = original;
        }


        /// <summary>
        /// Converted by ConstToEnumConverter to a number from 1 to 9, with top-left first.
        /// </summary>
        public uint GetAttachmentPoint()
        {
            return Tools.ConstToEnumConverter.AttachmentPointToTeigha(original.Attachment);
        }

        public double GetHeight()
        {
            return original.TextHeight;
        }

        public double GetInsertionPointX()
        {
            return original.Location.X;
        }

        public double GetInsertionPointY()
        {
            return original.Location.Y;
        }

        public double GetRotation()
        {
            return original.Rotation;
        }

        /// <summary>
        /// Contents is the raw string and can hold MText formatting codes.
        /// </summary>
        public string GetText()
        {
            return original.Contents;
        }

        /// <summary>
        /// ActualWidth is the width the text takes up, not the set column width.
        /// </summary>
        public double GetWidth()
        {
            return original.ActualWidth;
        }
    }
}
