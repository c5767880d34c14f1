/*
 * Static forwards that each walk one step along the BOM chain. A factory gives a manager for a
 * project or document, a manager gives its options or schema, a schema gives its component list, a
 * list gives a component by index, and a component gives its parameter dictionary.
 */
using RT_BOM2;
using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// From a factory, this gets a manager for either a project or a document.
    /// </summary>
    public static class IBomManagerFactoryHelper
    {
        public static IBomManager GetManagerForProject(IBomManagerFactory factory, IProject project) => factory.GetManagerForProject(project);

        public static IBomManager GetManagerForDocument(IBomManagerFactory factory, IDocument document) => factory.GetManagerForDocument(document);
    }

    public static class IBomManagerHelper
    {
        /// <summary>
        /// Both getters go straight to the manager passed in, with no null check.
        /// </summary>
        public static IBomManagerOptions GetOptions(IBomManager manager) => manager.GetOptions();
        public static IBomSchema GetSchema(IBomManager manager) => manager.GetSchema();
    }

    public static class IBomSchemaHelper
    {
        public static IBomComponentList GetComponents(IBomSchema schema) => schema.GetComponents();
    }

    public static class IBomComponentListHelper
    {
        /// <summary>
        /// The index goes to the list unchecked, so range handling is left to the list itself.
        /// </summary>
        public static IBomComponent GetItem(IBomComponentList list, int index) => list.GetItem(index);
    }

    public static class IBomComponentHelper
    {
        public static IBomParameterDictionary GetParameters(IBomComponent component) => component.GetParameters();
    }
}
