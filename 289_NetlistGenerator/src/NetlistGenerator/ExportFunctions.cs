using System.Collections.Generic;
using System.Runtime.InteropServices;
using NetlistGenerator.Generators;

namespace NetlistGenerator
{
    /// <summary>
    /// Class that contains export functions. Allows an external program to call
    /// the export functions by directly calling the DLL.
    /// </summary>
    public static class ExportFunctions
    {
        private static List<RT_Workspace.IComponent> componentsWithUnfoundModels = new List<RT_Workspace.IComponent>();

        /// <summary>
        /// Generates the SPICE netlist, given the path to the document and the generator parameters.
        /// </summary>
        /// <param name="documentPath">Path to document or project.</param>
        /// <param name="parameters">Generator parameters.</param>
        /// <returns>Returns a string containing the SPICE netlist.</returns>
        public static string GenerateNetlist(string documentPath, string parameters)
        {
            // Falls back to the focused document when the path does not resolve to a document, so
            // a bad path can still produce a netlist for whatever is focused.
            var document = DXP.IDXPWorkSpaceHelper.DM_GetDocumentFromPath(DXP.GlobalVars.DXPWorkSpace, documentPath) as RT_Workspace.IDocument ??
                DXP.IDXPWorkSpaceHelper.DM_FocusedDocument(DXP.GlobalVars.DXPWorkSpace) as RT_Workspace.IDocument;

            // No document from either lookup means no netlist and leaves the previous
            // unfound-models list in place.
            if (document == null) return "";

            var generator = new Generators.NetlistGenerator
            {
                Document = document,
                Parameters = parameters
            };
            var netlist = generator.GeteratedText;
            // Replaced on every successful lookup, so GetComponentsWithUnfoundModels reports only
            // the most recent generation and is shared by all callers.
            componentsWithUnfoundModels = generator.ComponentsWithUnfoundModels;
            return generator.Success ? netlist : string.Empty;
        }
        
        /// <summary>
        /// Returns a list of components that no model was found for.
        /// </summary>
        public static List<object> GetComponentsWithUnfoundModels()
        {
            // Returns a new list as objects for callers that cannot reference RT_Workspace.IComponent.
            return componentsWithUnfoundModels.ConvertAll(x => x as object);
        }

        /// <summary>
        /// Runs the element generator's substitution without a document, so only the given
        /// dictionary supplies values; the template is returned with its placeholders replaced.
        /// </summary>
        public static string ReplaceTemplateParameters(string template, Dictionary<string, string> parameterDictionary)
        {
            var parameters = new ElementsGenerator.Parameters();
            foreach (var pair in parameterDictionary)
            {
                // Keys are added one by one, so a key rule of the Parameters type applies as it
                // would during generation.
                parameters.Add(pair.Key, pair.Value);
            }

            new ElementsGenerator(null, null,
                string.Empty,
                false, false, null, out _, out _, null)
                    .ReplaceElementParameters(ref template, parameters);

            return template;
        }

        /// <summary>
        /// Parses a port map with a document-free element generator and returns each entry as a
        /// name with its associated strings.
        /// </summary>
        public static List<System.Tuple<string, string[]>> ParsePortMap(string portMap)
        {
            return new ElementsGenerator(null, null,
                    string.Empty,
                    false,
                    false,
                    null, out _, out _, null)
                        .ParsePortMap(portMap);
        }        
    }
}
