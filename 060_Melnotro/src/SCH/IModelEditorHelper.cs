using RT_ClientServerInterface;
using RT_IntegratedLibrary;

namespace SCH
{
    /// <summary>
    /// Calls on a model editor given as an argument.
    /// </summary>
    public static class IModelEditorHelper
    {
        public static IExternalForm GetExternalForm(IModelEditor editor) => editor.GetExternalForm();
    }
}
