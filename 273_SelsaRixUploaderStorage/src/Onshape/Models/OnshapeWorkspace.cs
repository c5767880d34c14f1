/*
 * Workspace model with no fields beyond the inherited href, id and name.
 */
namespace SelsaRix.UploaderStorage.Onshape.Models
{
    public class OnshapeWorkspace : OnshapeObject
    {
    }
}
