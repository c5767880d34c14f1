/*
 * Builds the models section of a SPICE-style netlist from the document's components. Generate
 * gathers two kinds of models. One kind is model text: the supplied generated models, plus text
 * extracted from the SIM implementation files of listed components. The other kind is file paths
 * of models held in the document simulation cache, grouped by syntax. The text models are filtered
 * and de-duplicated, then written under one header together with the optional code-models text.
 * The cached models are written under a second header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NetlistGenerator.Helpers;
using EDP;
using SCH;

namespace NetlistGenerator.Generators
{
    public class ModelsGenerator : GeneratorBase
    {
        private readonly IDocument document;
        private readonly ICodeModelsGenerator codeModelsGenerator;
        /// <summary>
        /// Seed models; they are written ahead of any model extracted from component files.
        /// </summary>
        private readonly List<Model> generatedModels;
        /// <summary>
        /// Only components in this list are examined for models; all others are skipped.
        /// </summary>
        private readonly List<IComponent> componentWithModels;
        private readonly List<IComponent> componentsWithUnfoundModels;

        public class Model
        {
            public string Syntax { get; set; }
            public string Text { get; set; }
        }

        public ModelsGenerator(IDocument document, ICodeModelsGenerator codeModelsGenerator,
            List<Model> generatedModels, List<IComponent> componentWithModels,
            out List<IComponent> componentsWithUnfoundModels)
        {
            this.document = document;
            this.codeModelsGenerator = codeModelsGenerator;
            this.generatedModels = generatedModels;
            this.componentWithModels = componentWithModels;
            // The caller's out variable and this field share one list, which starts empty and is
            // filled only when Generate runs CollectModels.
            this.componentsWithUnfoundModels = componentsWithUnfoundModels = new List<IComponent>();
        }

        protected override void Generate()
        {
            CollectModels(out var models, out var cachedModels);
            // Distinct keeps the first of any models equal in both syntax and text, so a model
            // pulled in by two components is written once, in its first position.
            models = models.Where(x => !string.IsNullOrEmpty(x.Text)).Distinct(new ModelComparer()).ToList();
            var codeModelsText = codeModelsGenerator?.GetModelsText()?.Trim();
            // The main header is written only when there is component model text or code-models
            // text.
            bool hasModels = models.Count > 0 || !string.IsNullOrEmpty(codeModelsText);

            if (hasModels)
            {
                GenerateHeader();
                GenerateModels(models);
                GenerateCodeModels(codeModelsText);
            }
            if (cachedModels.Count > 0)
            {
                if (hasModels)
                {
                    // The blank separator appears only when the first section was written.
                    AddEmptyLine();
                }
                GenerateCacheHeader();
                GenerateCachedModels(cachedModels);
            }
        }

        private void GenerateHeader()
        {
            AddTextBlock(@"*Models and Subcircuits:");
        }
        
        private void GenerateCacheHeader()
        {
            AddTextBlock(@"*Cached Models and Subcircuits:");
        }

        private void GenerateModels(List<Model> models)
        {
            var first = true;
            foreach (var model in models)
            {
                // Blank lines go between models, never before the first one.
                if (!first)
                    AddEmptyLine();
                GenerateSingleModel(model.Text, model.Syntax);
                first = false;
            }
        }

        private void GenerateSingleModel(string modelText, string syntax)
        {
            // A non-empty syntax wraps the model in an uppercased .SYNTAX/.ENDSYNTAX pair; with an
            // empty syntax the text is written bare.
            if (!string.IsNullOrEmpty(syntax))
                AddTextBlock(@".SYNTAX " + syntax.ToUpper());
            // The "+" argument is the SPICE continuation character handed to AddSpiceLine.
            AddSpiceLine(modelText, "+");
            if (!string.IsNullOrEmpty(syntax))
                AddTextBlock(@".ENDSYNTAX");
        }

        private void GenerateCodeModels(string codeModels)
        {
            // The text was trimmed in Generate, so whitespace-only text also ends up here and adds
            // no blank line.
            if (string.IsNullOrEmpty(codeModels)) return;
            AddEmptyLine();
            AddTextBlock(codeModels);
        }

        /// <summary>
        /// Keys are syntax strings and values are cache file paths; each group is turned into one
        /// text block, and groups yielding no text are skipped without affecting the separator
        /// logic.
        /// </summary>
        private void GenerateCachedModels(Dictionary<string, List<string>> cachedModels)
        {
            var first = true;
            foreach (var pair in cachedModels)
            {
                var modelText = Imports.GetCachedModels(document, pair.Value);
                if (string.IsNullOrEmpty(modelText)) continue;
                if (!first)
                    AddEmptyLine();
                var syntax = pair.Key;
                GenerateSingleModel(modelText, syntax);
                first = false;
            }
        }

        private void CollectModels(out List<Model> componentModels, out Dictionary<string, List<string>> cachedModels)
        {
            // Copies the seed list so the caller's generatedModels list is not modified.
            componentModels = new List<Model>(generatedModels);
            cachedModels = new Dictionary<string, List<string>>();
            var count = document.DM_ComponentCount();
            for (var i = 0; i < count; i++)
            {
                var component = document.DM_Components(i);
                GetModelsForComponent(component, ref componentModels, ref cachedModels, out bool modelNotFount);
                if (modelNotFount) componentsWithUnfoundModels.Add(component);
            }
        }

        private void GetModelsForComponent(IComponent component, ref List<Model> componentModels,
            ref Dictionary<string, List<string>> cachedModels, out bool modelNotFound)
        {
            modelNotFound = false;
            if (!componentWithModels.Contains(component)) return;
            // Only the "SIM" implementation is used; a component without one is neither modelled
            // nor reported as unfound.
            var implementation = ((IPart)component).DM_CurrentImplementation(@"SIM");
            if (implementation == null) return;
            var syntax = GetModelSyntax(implementation);
            var modelName = implementation.DM_ModelName();
            var filePath = GetModelFileLocation(implementation, modelName, out bool cachedModel);
            // An empty path is the only case that marks a listed component as having an unfound
            // model.
            if (string.IsNullOrEmpty(filePath))
            {
                modelNotFound = true;
                return;
            }

            if (cachedModel)
            {
                // Cached models are not read here; only their path is recorded, and the text is
                // fetched later in GenerateCachedModels.
                AddCachedModel(ref cachedModels, filePath, modelName, syntax);
                return;
            }

            var fileText = Imports.GetFileText(filePath);
            Imports.ExtractModelWithDependencies(fileText, modelName, out var componentModelList, out var dependentModelList,
                out var subcircuitModelList, out var includesList);
            AddModelsToList(ref componentModels, componentModelList, syntax);
            AddModelsToList(ref componentModels, dependentModelList, syntax);
            // Subcircuits and includes get an empty syntax and so are written without a .SYNTAX
            // wrapper, while the model itself and its dependent models keep the implementation's
            // Syntax parameter.
            AddModelsToList(ref componentModels, subcircuitModelList, string.Empty);
            AddModelsToList(ref componentModels, includesList, string.Empty);
        }

        private void AddCachedModel(ref Dictionary<string, List<string>> cachedModels, string cacheLocation,
            string modelName, string syntax)
        {
            // Groups paths by syntax. For example, two cached models with syntax "X" and one with
            // "" give two keys, holding two paths and one path.
            if (!cachedModels.TryGetValue(syntax, out var modelList))
            {
                modelList =new List<string>();
                cachedModels.Add(syntax, modelList);
            }

            // The path is joined with a literal backslash, so cache location
            // "document_sim_cache\lib" and model "D1" give "document_sim_cache\lib\D1".
            var modelFilePath = cacheLocation + @"\" + modelName;
            modelList.Add(modelFilePath);
        }

        private void AddModelsToList(ref List<Model> modelList, List<string> modelTexts, string syntax)
        {
            foreach (var modelText in modelTexts)
            {
                if(string.IsNullOrEmpty(modelText))
                    continue;
                var trimmedText = modelText;
                // The {MODEL_PATH} placeholder is substituted before trimming, so the stored text
                // holds the resolved path.
                ReplaceModelPath(ref trimmedText);
                trimmedText = trimmedText.Trim();
                modelList.Add(new Model {Syntax = syntax, Text = trimmedText});
            }
        }

        private string GetModelSyntax(IComponentImplementation implementation)
        {
            return GetImplementationParamByName(implementation, @"Syntax");
        }

        private string GetCacheLocation(IComponentImplementation implementation)
        {
            return GetImplementationParamByName(implementation, @"SimulationCacheLocation");
        }

        /// <summary>
        /// Names match case-insensitively and the first match wins; a missing parameter or a null
        /// value yields an empty string.
        /// </summary>
        private string GetImplementationParamByName(IComponentImplementation implementation, string paramName)
        {
            var count = ((IDMObject)implementation).DM_ParameterCount();
            for (var i = 0; i < count; i++)
            {
                var param = ((IDMObject)implementation).DM_Parameters(i);
                if(string.Equals(param.DM_Name(), paramName, StringComparison.OrdinalIgnoreCase))
                    return param.DM_Value() ?? string.Empty;
            }

            return string.Empty;
        }


        private string GetModelFileLocation(IComponentImplementation implementation, string modelName,
            out bool isCachedModel)
        {
            // Only the first datafile is consulted; with no datafiles the location is empty.
            var modelFileLocation = implementation.DM_DatafileCount() == 0 ? string.Empty : implementation.DM_DatafileLocation(0);
            // A first datafile already inside the cache is returned at once, skipping all library
            // lookups.
            if (IsCacheLibrary(modelFileLocation))
            {
                isCachedModel = true;
                return modelFileLocation;
            }

            var cacheLocation = GetCacheLocation(implementation);
            var useSchLibrary = implementation.DM_UseComponentLibrary();
            var libIdentifierKind = RT_Library.TLibIdentifierKind.eLibIdentifierKind_Any;
            string kindValue = string.Empty,
                libIdentifier = string.Empty,
                simLocation = string.Empty;
            // When the component library is used, the lookup keys come from the part's properties
            // if available, and otherwise from its source library name as a full path plus its
            // library reference.
            if (useSchLibrary)
            {
                if (IComponentImplementationHelper.DM_Part(implementation) is IPartProperties part)
                {
                    libIdentifierKind = IPartPropertiesHelper.DM_LibIdentifierKind(part);
                    libIdentifier = part.DM_LibraryIdentifier();
                    kindValue = part.DM_DesignItemID();
                }
                else
                {
                    libIdentifierKind = RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath;
                    libIdentifier = IComponentImplementationHelper.DM_Part(implementation)?.DM_SourceLibraryName();
                    kindValue = IComponentImplementationHelper.DM_Part(implementation)?.DM_LibraryReference();
                }
                var datafileLinkLocation = string.Empty;
                // If the datafile is a .SimModel document, its model filename is joined to that
                // document's folder. For example, "C:\lib\diode.SimModel" naming "diode.mdl" gives
                // "C:\lib\diode.mdl".
                var datafilePath = implementation.DM_DatafileFullPath(0, modelName, @"MDL", ref datafileLinkLocation);
                var simModelImplementationDocument = GetSimModelImplementationByPath(datafilePath);
                var simModelFileName = simModelImplementationDocument?.GetSimModelFile()?.GetModelFilename();
                if (!string.IsNullOrEmpty(simModelFileName))
                    simLocation = AddSlash(Path.GetDirectoryName(datafilePath)) + simModelFileName;
            }

            // When the .SimModel route gave no existing file, the general lookup resolves the
            // location from all collected keys and the cache location.
            if (!Imports.VfsFileExists(simLocation))
            {
                simLocation = Imports.GetModelFileLocation(useSchLibrary, libIdentifierKind, libIdentifier, kindValue,
                    modelName, modelFileLocation, cacheLocation, true);
            }
            // The cache check is repeated because the resolved location may itself point into the
            // cache.
            isCachedModel = IsCacheLibrary(simLocation);
            return simLocation;
        }

        private bool IsCacheLibrary(string path)
        {
            // A null path counts as not cached.
            return path?.StartsWith(@"document_sim_cache") ?? false;
        }

        private ISimModelImplementationDocument GetSimModelImplementationByPath(string path)
        {
            // Paths that are not .SimModel files return null without opening anything.
            if (!string.Equals(Path.GetExtension(path), @".SimModel", StringComparison.OrdinalIgnoreCase))
                return null;
            var simSupportServer = Helpers.Utils.GetSimSupportServer();
            var document = simSupportServer?.GetSimModelImplementationDocumentByPath(path);
            // The document is opened through the client only if the server does not already have
            // it, then queried again; it may still be null.
            if (document == null)
            {
                string docKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(path);
                DXP.IClientHelper.OpenDocument(DXP.GlobalVars.Client, docKind, path);
                document = simSupportServer?.GetSimModelImplementationDocumentByPath(path);
            }

            return document;
        }
        
        private void ReplaceModelPath(ref string netlistTemplate)
        {
            // Group 1 is the quoted text starting with {MODEL_PATH}, excluding the quotes, and
            // group 2 is what follows the placeholder; only the first match is examined.
            var regex = new Regex("(?:\")({MODEL_PATH}(.*?))(?:\")", RegexOptions.IgnoreCase);
            var match = regex.Match(netlistTemplate);
            if (!match.Success) return;

            var globalModelFolder = (Helpers.Utils.GetSimSupportServer() as ISimSupportPreferences)?.GetModelPath() ?? string.Empty;
            // A relative model folder is appended to the client's special library folder.
            if (!Path.IsPathRooted(globalModelFolder))
                globalModelFolder = DXP.IClientHelper.GetClientAPI(DXP.GlobalVars.Client).SpecialFolder_MelnotroLibrary()
                    + globalModelFolder;

            var modelPath = match.Groups[2].Value;
            var globalModelPath = AddSlash(globalModelFolder) + modelPath;
            var extensionModelPath = AddSlash(GetExtensionLibraryPath()) + modelPath;

            // A copy in the extension library is preferred when it exists; otherwise the global
            // path is used even if that file is absent.
            var replacedModelPath = File.Exists(extensionModelPath) ? extensionModelPath : globalModelPath;

            // Every occurrence of the matched placeholder text is replaced, and the surrounding
            // quotes are kept. For example, "{MODEL_PATH}D\d.lib" becomes the resolved folder
            // followed by D\d.lib.
            netlistTemplate = Regex.Replace(netlistTemplate, Regex.Escape(match.Groups[1].Value), replacedModelPath,
                RegexOptions.IgnoreCase);
        }

        private string GetExtensionLibraryPath()
        {
            // The success flag is ignored, so if the feature is absent, value is null and the path
            // concatenation below treats it as empty.
            DXP.IClientHelper.ProductInfo(DXP.GlobalVars.Client).TryGetValue("Features", "MixedSimExtensionName", out string value);
            var clientAPI = DXP.IClientHelper.GetClientAPI(DXP.GlobalVars.Client);
            return clientAPI.SpecialFolder_MelnotroExtensions() + value 
                                                              + "\\Library\\Sim";
        }

        private string AddSlash(string path)
        {
            var slash = Path.DirectorySeparatorChar.ToString();
            // "C:\lib" becomes "C:\lib\", while "C:\lib\" is returned unchanged.
            return path.EndsWith(slash) ? path : path + slash;
        }

        private class ModelComparer : IEqualityComparer<Model>
        {
            public bool Equals(Model x, Model y)
            {
                // Two nulls compare equal, and a null never equals a non-null model.
                return string.Equals(x?.Syntax, y?.Syntax) && string.Equals(x?.Text, y?.Text);
            }

            public int GetHashCode(Model obj)
            {
                // The hash uses Syntax when it is present, which stays consistent with Equals
                // because equal models always share their Syntax; models with the same syntax
                // collide, and Equals then compares their text.
                return obj.Syntax != null ? DXP.Utils.GetFxHashCode(obj.Syntax)
                    : obj.Text != null ? DXP.Utils.GetFxHashCode(obj.Text) : 0;
            }
        }
    }
}
