/*
 * Manages the named parameters of drawing documents. A fixed set of predefined system parameters
 * is built once in the constructor. Each document also has its own list, and read-only parameters
 * are read on demand from the project that owns the document. SmartCopyParameterList and
 * GetChangeParametersCommands merge lists by the same rule: predefined names only get their flags
 * and values updated and must already exist in the destination, project parameters are skipped,
 * and any other name is cloned in as an editable user parameter. ProcessParameters replaces
 * "=Name" tokens in text with values from GetParameterValue.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Parameters;
using Melnotro.Designer.SdDrawing.Interfaces.UI;
using Melnotro.Designer.SdDrawing.Interfaces.UserData;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Implementation.Environment.Options;
using Melnotro.Designer.SystemDesign.Interfaces;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Parameters;
using Melnotro.Designer.SystemDesign.Interfaces.Data.UserData;
using Melnotro.Designer.SystemDesign.Interfaces.UserData.AppSettings;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using RT_Workspace;

namespace Melnotro.Designer.SdDrawing.Implementation.Data.Parameters
{
    /// <summary>
    /// Exported through MEF, so uiService is only set once composition has run; the
    /// DocumentFullPathAndName branch of GetParameterValue reads it.
    /// </summary>
    [Export(typeof (IDocumentParameterService))]
    internal class DocumentParameterService : IDocumentParameterService
    {
        /// <summary>
        /// Prefix that marks a parameter reference in text: "=SheetTotal" in a text becomes the
        /// page count when ProcessParameters runs.
        /// </summary>
        public const string ParamDelimiter = "=";

        [Import]
        private IUiService uiService;

        /// <summary>
        /// Keyed by name with the default case-sensitive string comparer. Serves as the template
        /// copied by AddSystemParametersToDocument and decides which names get system treatment in
        /// both merge methods.
        /// </summary>
        private Dictionary<string, DrawingDocumentParameter> predefinedParameters = new Dictionary<string, DrawingDocumentParameter>();
        public DocumentParameterService()
        {
            // Fills the dictionary before any merge or AddSystemParametersToDocument call can read
            // it.
            FillSystemParametersList();
        }

        /// <summary>
        /// Calls Clone on each element and keeps the source order; a null sourceList throws when
        /// the foreach starts.
        /// </summary>
        public List<DrawingDocumentParameter> CloneParameterList(IEnumerable<DrawingDocumentParameter> sourceList)
        {
            var result = new List<DrawingDocumentParameter>();
            foreach (var sourceParam in sourceList)
            {
                result.Add(sourceParam.Clone());
            }
            return result;
        }

        /// <summary>
        /// Wraps each project parameter as a read-only system entry flagged IsProjectParameter,
        /// which the merge methods skip. A null project yields an empty list.
        /// </summary>
        public IEnumerable<DrawingDocumentParameter> GetProjectParameters (IProject project)
        {
            var result = new List<DrawingDocumentParameter>();
            if (project != null)
            {
                // DM_ParameterCount is called again on every iteration of the loop.
                for (var i = 0; i < project.DM_ParameterCount (); i++)
                {
                    var parameter = project.DM_Parameters (i);
                    var drawingParam = new DrawingDocumentParameter ()
                        {
                            Name = parameter.DM_Name (), 
                            IsProjectParameter = true, 
                            IsPredefined = false, 
                            IsSystem = true, 
                            IsEditable = false,
                            Value = parameter.DM_Value()
                        };
                    result.Add(drawingParam);
                }
            }
            
            return result;
        }

        /// <summary>
        /// Merges sourceList into destList in place. For example, with deleteExcessive set, a
        /// destination entry named "Author" that is missing from the source is removed. A new
        /// source entry "Client" is added as an editable clone.
        /// </summary>
        public void SmartCopyParameterList(IEnumerable<DrawingDocumentParameter> sourceList, IList<DrawingDocumentParameter> destList, bool deleteExcessive, bool copyValues)
        {
            if (deleteExcessive)
            {
                // Removes from a snapshot so that destList is not changed while it is being
                // enumerated. A predefined name missing from sourceList is removed here too.
                var paramsCopy = new List<DrawingDocumentParameter>();
                paramsCopy.AddRange(destList);
                foreach (var param in paramsCopy)
                {
                    var destParam = GetParamByName(sourceList, param.Name);
                    if (destParam == null)
                    {
                        destList.Remove(param);
                    }
                }
            }

            foreach (var param in sourceList)
            {
                var destParam = GetParamByName(destList, param.Name);
                DrawingDocumentParameter sysParam = null;
                // The name alone decides system handling; the source entry's own flags are ignored
                // for predefined names.
                predefinedParameters.TryGetValue(param.Name, out sysParam);
                if (sysParam != null)
                {
                    if (destParam == null)
                    {
                        // The destination must already hold every predefined name the source
                        // carries, for example after AddSystemParametersToDocument. Removals and
                        // earlier updates made before this throw stay applied.
                        throw new Exception("Unexpected state: system parameter missing");
                    }
                    destParam.IsSystem = true;
                    destParam.IsPredefined = true;
                    destParam.IsEditable = sysParam.IsEditable;
                    // The non-short-circuit & gives the same result as && here. Values are copied
                    // only into predefined parameters whose template is editable.
                    if (sysParam.IsEditable & copyValues)
                    {
                        destParam.Value = param.Value;
                    }
                }
                else if (!param.IsProjectParameter)
                {
                    if (destParam == null)
                    {
                        // Adds a clone so the destination never shares an instance with the
                        // source. The flags are forced to editable and non-system whatever the
                        // source says.
                        var paramClone = param.Clone();
                        paramClone.IsEditable = true;
                        paramClone.IsSystem = false;
                        destList.Add(paramClone);
                    } 
                    else
                    {
                        if (copyValues)
                        {
                            destParam.Value = param.Value;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Makes the same decisions as SmartCopyParameterList but returns commands instead of
        /// changing destList. There is no deletion pass and no value copying, only flag updates on
        /// predefined entries and additions of new user entries. Null commands from GetCommand are
        /// dropped.
        /// </summary>
        public ICommand[] GetChangeParametersCommands(IEnumerable<DrawingDocumentParameter> sourceList, IList<DrawingDocumentParameter> destList, IPropertyCommandService commandService)
        {
            var commandList = new List<ICommand>();
            foreach (var param in sourceList)
            {
                var destParam = GetParamByName(destList, param.Name);
                DrawingDocumentParameter sysParam = null;
                predefinedParameters.TryGetValue(param.Name, out sysParam);
                if (sysParam != null)
                {
                    if (destParam == null)
                    {
                        throw new Exception("Unexpected state: system parameter missing");
                    }
                    // The lambda picks the property each command sets. IsSystem and IsPredefined
                    // are set to true, and IsEditable to the template's value.
                    commandList.AddIfNotNull(commandService.GetCommand(destParam, true, o => o.IsSystem));
                    commandList.AddIfNotNull(commandService.GetCommand(destParam, true, o => o.IsPredefined));
                    commandList.AddIfNotNull(commandService.GetCommand(destParam, sysParam.IsEditable, o => o.IsEditable));
                }
                else if (!param.IsProjectParameter)
                {
                    if (destParam == null)
                    {
                        var paramClone = param.Clone();
                        paramClone.IsEditable = true;
                        paramClone.IsSystem = false;
                        // The clone is made now, and the command receives destList, the clone, and
                        // delegates that add it to or remove it from the list.
                        ICommand command = new AddOrRemoveCommand<IList<DrawingDocumentParameter>, DrawingDocumentParameter>(destList, paramClone, AddOrRemoveOperation.Add, (parameters, item) => parameters.Add(item), (parameters, item) => parameters.Remove(item), "Parameters");
                        commandList.Add(command);
                    }
                }

            }
            return commandList.ToArray();
        }

        /// <summary>
        /// Empty or whitespace text is returned as is. The context must be a DrawingDocument or a
        /// DrawingObject whose Document is used; anything else throws.
        /// </summary>
        public string ProcessParameters(string sourceText, object context)
        {
            if (string.IsNullOrWhiteSpace(sourceText))
            {
                return sourceText;
            }
            var result = sourceText;
            var document = context as DrawingDocument;
            
            if (document == null)
            {
                var documentItem = context as DrawingObject;
                if (documentItem != null)
                {
                    document = documentItem.Document;
                }
                else
                {
                    throw new Exception("Invalid context");
                }
            }
            // Document entries come first, then project entries. Each replacement value still
            // comes from GetParameterValue, which picks a computed value or a project value before
            // the document's own entry.
            var paramList = new List<DrawingDocumentParameter>();
            paramList.AddRange(document.Parameters);
            paramList.AddRange(GetProjectParametersForDocument(document));
            foreach (var param in paramList)
            {
                var validString = ParamDelimiter + param.Name;
                // A cheap case-insensitive pre-check on the original sourceText, not on result.
                // The \b below stops a parameter named "Sheet" from matching inside "=SheetTotal",
                // because "T" continues the word.
                if (sourceText.ToLower().Contains(validString.ToLower()))
                {
                    var rgx = new Regex(validString + @"\b", RegexOptions.IgnoreCase);
                    // A null value turns the token into an empty string, so unresolved references
                    // disappear from the text.
                    result = rgx.Replace(result, GetParameterValue (param.Name, context) ?? string.Empty);
                }
            }

            return result;
        }

        /// <summary>
        /// Looks the project up by the document's file name on every call; GetParameterValue and
        /// ProcessParameters call this repeatedly.
        /// </summary>
        public IEnumerable<DrawingDocumentParameter> GetProjectParametersForDocument(DrawingDocument document)
        {
            return GetProjectParameters(EdpHelper.GetProjectByDocumentFileName(document.FileName));
        }

        /// <summary>
        /// Resolution order: first a value computed for certain predefined names, then a project
        /// parameter of the same name, then the ProjectName fallback, and finally the document's
        /// own entry.
        /// </summary>
        public string GetParameterValue(string parameterName, object context)
        {
            
            // Used only by SheetNumber, to reach the page when the context is a document item
            // rather than a page.
            var item = context as DrawingDocumentItem;

            var document = context as DrawingDocument;
            if (document == null)
            {
                var documentItem = context as DrawingObject;
                if (documentItem != null)
                {
                    document = documentItem.Document;
                }
                else
                {
                    throw new Exception("Invalid context");
                }
            }
            var searchProjectParameters = true;
            switch (parameterName)
            {
                case "CurrentDate":
                    // Date and time use the local clock and the current culture's short formats.
                    return DateTime.Now.Date.ToShortDateString();
                case "CurrentTime":
                    return DateTime.Now.ToShortTimeString();
                case "SheetNumber":
                    // 1-based: a page at index 2 gives "3". A page not found in Pages gives
                    // IndexOf -1, which is shown as "0".
                    var page = context as DrawingDocumentPage;
                    if (page == null && item != null)
                    {
                        page = item.Page;
                    }
                    if (page == null)
                    {
                        // Without a page, the project lookup is skipped and the document's stored
                        // entry is used.
                        searchProjectParameters = false;
                        break;
                    }
                    return (document.Pages.IndexOf(page) + 1).ToString();
                case "ViewScale":
                    // ViewScale, ViewLayerName, ViewSide and ViewLabel have no computed value;
                    // they skip the project lookup and fall through to the document's entry.
                    searchProjectParameters = false;
                    break;
                case "SheetTotal":
                    return document.Pages.Count.ToString();
                case "DocumentName":
                    return Path.GetFileName(document.FileName);
                case "DocumentFullPathAndName":
                    // In no-UI mode only the file name is returned, not the full path.
                    if (uiService.NoUiMode)
                    {
                        return Path.GetFileName(document.FileName);
                    }
                    return document.FileName;
                case "DocumentUnits":
                    return document.MeasurementSystem.ToString();
                case "DocumentScale":
                    return document.DocumentOptions.Scale.ToString();
                case "ViewLayerName":
                    searchProjectParameters = false;
                    break;
                case "ViewSide":
                    searchProjectParameters = false;
                    break;
                case "ViewLabel":
                    searchProjectParameters = false;
                    break;
            }

            if (searchProjectParameters)
            {
                // A project parameter overrides a document entry of the same name. This match is
                // case-sensitive, unlike the token matching in ProcessParameters.
                var specifiedParam = GetProjectParametersForDocument(document).FirstOrDefault(p => p.Name == parameterName);
                if (specifiedParam != null)
                {
                    return specifiedParam.Value;
                }

                // Computed only when the project has no parameter named ProjectName. Returns null
                // when there is no project or the project is the workspace's
                // DM_FreeDocumentsProject().
                if (parameterName == "ProjectName")
                {
                    var project = EdpHelper.GetProjectByDocumentFileName(document.FileName);
                    if (project == null || project == EdpHelper.Workspace.DM_FreeDocumentsProject())
                    {
                        return null;
                    }
                    return PathHelper.GetFileName(project.DM_ProjectFullPath());
                }
            }
            // Names with no computed case, such as "Date", "Time" or "Revision", resolve here
            // unless a project parameter matched. Null means there is no entry, and "" means an
            // entry with a null value.
            var param = GetParamByName(document.Parameters, parameterName);
            if (param == null)
            {
                return null;
            }
            if (param.Value != null)
            {
                return param.Value;
            }
            return "";
        }

        /// <summary>
        /// Replaces the whole list, so user parameters are dropped. Cloning keeps edits to a
        /// document's entries from reaching the shared templates.
        /// </summary>
        public void AddSystemParametersToDocument(DrawingDocument document)
        {
            document.Parameters.Clear();
            foreach (var param in predefinedParameters.Values)
            {
                document.Parameters.Add(param.Clone());
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each name appears once. Every template
        /// starts with a null Value and IsSystem and IsPredefined set to true, with IsEditable left
        /// at its default.
        /// </summary>
        private void FillSystemParametersList()
        {
            predefinedParameters.Add("CurrentDate", new DrawingDocumentParameter {Name = "CurrentDate", Value = null, IsSystem = true, IsPredefined = true});
            predefinedParameters.Add("CurrentTime", new DrawingDocumentParameter { Name = "CurrentTime", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("Date", new DrawingDocumentParameter { Name = "Date", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("DocumentFullPathAndName", new DrawingDocumentParameter { Name = "DocumentFullPathAndName", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("DocumentName", new DrawingDocumentParameter { Name = "DocumentName", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("DocumentScale", new DrawingDocumentParameter { Name = "DocumentScale", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("DocumentUnits", new DrawingDocumentParameter { Name = "DocumentUnits", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("VersionControl_RevNumber", new DrawingDocumentParameter { Name = "VersionControl_RevNumber", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("ProjectName", new DrawingDocumentParameter { Name = "ProjectName", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("Revision", new DrawingDocumentParameter { Name = "Revision", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("SheetNumber", new DrawingDocumentParameter { Name = "SheetNumber", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("SheetTotal", new DrawingDocumentParameter { Name = "SheetTotal", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("Time", new DrawingDocumentParameter { Name = "Time", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("ViewLayerName", new DrawingDocumentParameter { Name = "ViewLayerName", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("ViewSide", new DrawingDocumentParameter { Name = "ViewSide", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("ViewScale", new DrawingDocumentParameter { Name = "ViewScale", Value = null, IsSystem = true, IsPredefined = true });
            predefinedParameters.Add("ViewLabel", new DrawingDocumentParameter { Name = "ViewLabel", Value = null, IsSystem = true, IsPredefined = true });
        }

        /// <summary>
        /// Exact, case-sensitive match; if names repeat, the first entry wins, and null means no
        /// entry.
        /// </summary>
        private DrawingDocumentParameter GetParamByName(IEnumerable<DrawingDocumentParameter> parameters,string paramName)
        {
            return parameters.FirstOrDefault(p => p.Name == paramName);
        }
    }
}
