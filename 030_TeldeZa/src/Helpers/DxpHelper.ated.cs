/*
 * Extension helpers for a document client: closing a document and clearing the caller's reference,
 * sending a module command to a document's first view after an enabled check, opening documents by
 * path, finding an open document by file-name fragment, deleting files without throwing, and
 * loading interface objects from native libraries whose handles are cached in static fields.
 */
using Melnotro.Dxp.Classes;
using DXP;
using RT_ClientServerInterface;
using RT_Common;
using RT_IntegratedLibrary;
using RT_LibraryInterface;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using static RT_LibraryInterface.ILibraryInterface;

namespace TeldeZa.Helpers
{
    public static class DxpHelper
    {
        /// <summary>
        /// The reference is passed by ref so the caller's variable is set to null; a null document
        /// makes this a no-op, so repeated calls are harmless.
        /// </summary>
        public static void CloseDocument(this IClient client, ref IServerDocument document)
        {
            if (document is null)
                return;

            client.CloseDocument(document);
            document = null;
        }

        public static bool SendCommand(this IServerDocumentView view, string command, string parameters)
        {
            if (view is null)
                return false;

            // The command is qualified with the owning module's name, e.g. module "Sch" and
            // command "Zoom" give "Sch:Zoom".
            var commandName = view.GetOwnerDocument().GetServerModule().GetModuleName() + ":" + command;

            // Returns false without sending when the router reports the command disabled.
            if (Utils.MessageRouterGetCommandEnabled(commandName, parameters, view) is false)
                return false;

            Utils.MessageRouterSendCommandToModule(commandName, ref parameters, view);

            return true;
        }
        public static bool SendCommand(this IServerDocument document, string command, string parameters)
        {
            // Only view 0 is used; a missing view makes the null-conditional yield null, and "is
            // true" turns that into false.
            return document.GetView(0)?.SendCommand(command, parameters) is true;
        }

        public static IServerDocument OpenDocumentByPath(this IClient client, string documentPath)
        {
            var kind = client.GetDocumentKindFromDocumentPath(documentPath);
            var document = client.OpenDocumentShowOrHide(kind, documentPath, false);

            if (document is null)
                throw new Exception($"Could not open document \"{documentPath}\"");

            return document;
        }
        public static bool ActivateDocument(this IClient client, string filePath)
        {
            var document = client.OpenDocumentByPath(filePath);

            if (document is null)
                return false;

            // OpenDocumentByPath throws when opening fails, so that exception reaches the caller
            // of this method.
            client.ShowDocument(document);

            return true;
        }

        public static IServerDocument GetOpenDocumentWhichContainsName(this IClient client, string docKind, params string[] nameParts)
        {
            // The first open document whose file name contains any part, ignoring case, is
            // returned; null if none match.
            foreach (var doc in client.GetOpenDocuments(docKind).ToList())
            {
                foreach (var name in nameParts)
                {
                    if (!Path.GetFileName(doc).Contains(name, StringComparison.OrdinalIgnoreCase))
                        continue;

                    return client.OpenDocumentByPath(doc);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false both when the file is absent and when the delete throws.
        /// </summary>
        public static bool SafeFileDelete(string filePath)
        {
            if (!File.Exists(filePath))
                return false;

            try
            {
                File.Delete(filePath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A zero handle means the library has not been loaded yet; once loaded, the handle is
        /// reused on later calls.
        /// </summary>
        private static nint integratedLibraryHandle = IntPtr.Zero;
        private static nint libraryInterfaceHandle = IntPtr.Zero;
        /// <summary>
        /// Signature of the exported entry point: it writes an interface pointer and returns 0 on
        /// success.
        /// </summary>
        private delegate int InterfaceEntry(out nint ptr);
        static T CreateInterfaceFromLibrary<T>(string libraryName, string procedureName, ref nint library) where T : class
        {
            if (library == IntPtr.Zero)
                library = WindowsAPI.LoadLibrary(libraryName);

            // A nonzero result or a failed load yields null; otherwise the returned pointer is
            // wrapped as a managed object and cast to T.
            if (library != IntPtr.Zero
                && ((InterfaceEntry)WindowsAPI.GetFunctionAddress(library, procedureName, typeof(InterfaceEntry)))(out var ptr) == 0)
                return Marshal.GetObjectForIUnknown(ptr) as T;

            return default;
        }

        public static IIntegratedLibraryManager LoadIntegratedLibraryManager()
            => CreateInterfaceFromLibrary<IIntegratedLibraryManager>("IntegratedLibrary.dll", "LibApi_GetLibraryManager", ref integratedLibraryHandle);


        public static ILibraryInterface LoadLibraryInterface()
            => CreateInterfaceFromLibrary<ILibraryInterface>("LibraryInterface.dll", "GetLibraryInterface2", ref libraryInterfaceHandle);
    }
}
