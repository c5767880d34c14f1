using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorImageParameter : EditorParameter
    {
        public EditorImageParameter(IPreferences preferences) : base(preferences)
        {
        }

        /// <summary>
        /// Returning false leaves in-place text editing of picture parameters to the other editor
        /// rather than this one.
        /// </summary>
        public override bool CanEditTextInPlace(IGraphicalObject graphicalObject)
        {
            // Always gives this editor precedence over EditorImage,
            // otherwise the user can't edit the text of a parameter on a picture
            return false;
        }
    }
}
