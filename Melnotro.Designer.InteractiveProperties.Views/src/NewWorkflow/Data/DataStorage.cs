using System.Collections.Generic;

namespace Melnotro.Designer.InteractiveProperties.Views.NewWorkflow.Data
{
    /// <summary>
    /// The newer panel's store of property definitions: for each document kind, the primitive
    /// types whose properties it defines. A primitive it does not define for a document kind is
    /// shown through the view model service instead. Nothing in the tree adds definitions.
    /// </summary>
    public class DataStorage
    {
        private readonly Dictionary<string, HashSet<string>> definedPrimitiveTypes = new Dictionary<string, HashSet<string>>();

        public static DataStorage Instance { get; } = new DataStorage();

        public bool IsDefinedForNewWorkflow(object primitive, string documentKind) =>
            primitive != null && documentKind != null &&
            definedPrimitiveTypes.TryGetValue(documentKind, out var types) && types.Contains(primitive.GetType().Name);
    }
}
