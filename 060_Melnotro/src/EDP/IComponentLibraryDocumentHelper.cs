/*
 * Static forwards to the IComponentLibraryDocument passed in. One returns its component set, and
 * the rest each return a new parameter, required parameter, component definition, part choice,
 * required part choice or model choice object from the document. A null document throws
 * NullReferenceException at the call.
 */
using Rt_ComponentLibrary;

namespace EDP
{
    /// <summary>
    /// Calls on a component library document given as an argument: its component set and the data
    /// objects it creates.
    /// </summary>
    public static class IComponentLibraryDocumentHelper
    {
        /// <summary>
        /// This is the only getter here; the Create calls below take no arguments besides the
        /// document.
        /// </summary>
        public static IComponentSet GetComponentSet(IComponentLibraryDocument document) => document.GetComponentSet();

        public static IParameter CreateParameter(IComponentLibraryDocument document) => document.CreateParameter();

        public static IRequiredParameter CreateRequiredParameter(IComponentLibraryDocument document) => document.CreateRequiredParameter();

        public static IComponentDefinition CreateComponentDefinition(IComponentLibraryDocument document) => document.CreateComponentDefinition();

        public static IPartChoiceData CreatePartChoiceData(IComponentLibraryDocument document) => document.CreatePartChoiceData();

        public static IRequiredPartChoice CreateRequiredPartChoice(IComponentLibraryDocument document) => document.CreateRequiredPartChoice();

        public static IModelChoice CreateModelChoice(IComponentLibraryDocument document) => document.CreateModelChoice();
    }
}
