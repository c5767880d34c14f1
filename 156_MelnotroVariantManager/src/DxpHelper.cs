/*
 * Static helpers that reach the host through GlobalVars.Client. They find the workspace and its
 * focused project, send commands through the message router, and list a project's logical
 * documents, sheet symbols and component classes. They also resolve projects from file paths and
 * load schematic libraries. Workspace lookups use null-conditional chains, so a missing workspace,
 * document or project gives null instead of an exception. The schematic server interface is looked
 * up once and cached in a static property that every call shares.
 */
using Melnotro.VariantManager.DxpIntegration;
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rt_Schematic;

namespace Melnotro.VariantManager
{
    internal class DxpHelper
    {
        /// <summary>
        /// Filled on first use by GetSchematicLibraryByPath; if the host returns no matching
        /// server, it stays null and the lookup is tried again on the next call.
        /// </summary>
        protected static ISch_ServerInterface? SchIntf { get; set; }

        internal static IWorkspace? GetWorkspace()
        {
            var client = GlobalVars.Client;
            // The type pattern covers both a null client result and an object that is not an
            // IWorkspace; either case falls through to null.
            if (client?.GetDXPWorkspace() is IWorkspace workspace)
                return workspace;

            return null;
        }

        internal static IProject? GetCurrentProject()
        {
            return GetWorkspace()?.DM_FocusedProject();
        }

        /// <summary>
        /// Builds "module:command", for example "PCB:Zoom", and asks the router whether it is
        /// enabled with no view. The command is sent when it is enabled or when force is true, and
        /// the method returns true only when it was sent. Any change the router makes to the by-ref
        /// parameter string is discarded.
        /// </summary>
        internal static bool SendCommandToModule(string module, string command, string parameters, bool force = false)
        {
            var longCommand = $"{module}:{command}";
            var param = parameters;
            var isForceEnabled = Utils.MessageRouterGetCommandEnabled(longCommand, param, null);

            if (isForceEnabled || force)
            {
                Utils.MessageRouterSendCommandToModule(longCommand, ref param, null);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same routing, but the view is passed to both the query and the send, and there is no
        /// force override, so a disabled command is never sent.
        /// </summary>
        internal static bool SendCommandToModule(string module, string command, string parameters, IServerDocumentView? view)
        {
            var longCommand = $"{module}:{command}";
            var param = parameters;
            var isForceEnabled = Utils.MessageRouterGetCommandEnabled(longCommand, param, view);

            if (isForceEnabled)
            {
                Utils.MessageRouterSendCommandToModule(longCommand, ref param, view);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps only documents whose kind is "SCH" and copies them into an array, so the result is
        /// a snapshot of the project at call time.
        /// </summary>
        internal static IEnumerable<IDocument> GetSchematicDocuments(IProject project)
        {
            return GetLoadedDocuments(project)
                ?.Where(IsSchDocument)
                .ToArray() ?? Array.Empty<IDocument>();
        }

        private static IEnumerable<IDocument> GetLoadedDocuments(IProject project)
        {
            var count = project.DM_LogicalDocumentCount();
            var list = new List<IDocument>();
            for (var i = 0; i < count; i++)
            {
                // The null-forgiving operator assumes every index below the count yields a
                // document; unlike the sheet-symbol and class walks, nulls are not filtered out
                // here.
                var document = project.DM_LogicalDocuments(i)!;
                list.Add(document);
            }
            return list;
        }

        private static bool IsSchDocument(IDocument document)
        {
            return document.DM_DocumentKind() == "SCH";
        }

        /// <summary>
        /// Asks the properties panel to show itself; forceFocus false produces the parameter string
        /// "Action=Show|SetFocus=False".
        /// </summary>
        public static void DisplayPropertiesPanel(bool forceFocus)
        {
            var commandBuilder = new StringBuilder("InteractiveProperties:DisplayInteractivePropertiesPanel");
            var sb = new StringBuilder("Action=Show|SetFocus=");

            if (forceFocus)
                sb.Append("True");
            else
                sb.Append("False");

            var client = GlobalVars.Client;
            (client as IProcessLauncher)?.SendMessage(commandBuilder, sb, 10000, client.GetCurrentView());
        }

        /// <summary>
        /// Goes from the document path to the document and then to its owning project, so it works
        /// for any file inside a project; the result is null if any step fails or the owner is not
        /// an IProject.
        /// </summary>
        internal static IProject? GetProjectByDocumentFilePath(string filePath)
        {
            var client = GlobalVars.Client;
            var dxpWorkspace = client.GetDXPWorkspace();
            var dxpDocument = dxpWorkspace?.DM_GetDocumentFromPath(filePath);
            var dxpProject = dxpDocument?.DM_Project();
            return dxpProject as IProject;
        }

        /// <summary>
        /// Expects the project file's own path, unlike GetProjectByDocumentFilePath, which starts
        /// from a member document.
        /// </summary>
        internal static IProject? GetProjectByFilePath(string filePath)
        {
            var client = GlobalVars.Client;
            var dxpWorkspace = client.GetDXPWorkspace();
            var dxpProject = dxpWorkspace?.DM_GetProjectFromPath(filePath);
            return dxpProject as IProject;
        }

        /// <summary>
        /// Walks the indexes up to the reported count and skips null entries, so the result can
        /// hold fewer items than the count.
        /// </summary>
        internal static IEnumerable<ISheetSymbol> GetSheetSymbols(IDocument flattened)
        {
            var list = new List<ISheetSymbol>();
            var count = flattened.DM_SheetSymbolCount();

            for (var i = 0; i < count; i++)
            {
                var sheetSymbol = flattened.DM_SheetSymbols(i);
                if (sheetSymbol != null)
                {
                    list.Add(sheetSymbol);
                }
            }

            return list;
        }

        public static IEnumerable<IComponentClass> GetComponentClasses(IDocument flattened)
        {
            var list = new List<IComponentClass>();
            var count = flattened.DM_ComponentClassCount();

            for (var i = 0; i < count; i++)
            {
                var componentClass = flattened.DM_ComponentClasses(i);
                if (componentClass != null)
                {
                    list.Add(componentClass);
                }
            }

            return list;
        }

        /// <summary>
        /// Loads through the schematic server, not the client; the result is null when the loaded
        /// document is not an ISch_Lib.
        /// </summary>
        public static ISch_Lib? GetSchematicLibraryByPath(string variantLibraryPath)
        {
            var client = GlobalVars.Client;
            if (SchIntf == null)
            {
                SchIntf = client.GetServerModuleByName("SCH") as ISch_ServerInterface;
            }

            var doc = SchIntf?.LoadSchDocumentByPath(variantLibraryPath);

            return doc as ISch_Lib;
        }

        public static IServerDocument? GetDocumentByPath(string variantLibraryPath)
        {
            var client = GlobalVars.Client;
            var document = client.GetDocumentByPath(variantLibraryPath);
            return document;
        }
    }
}
