/*
 * Names three origins of a document update: template, edit, load.
 */
namespace Melnotro.LayerStackManager.Implementation.Editors
{
    public enum UpdateDocumentSource
    {
        LoadTemplate,
        UserEdit,
        LoadDocument
    }
}
