/*
 * Extension and static helpers over the unified data model, server documents and client. They
 * resolve a server document to its workspace document and project, and find or open documents of a
 * given kind. They also apply objects through an ECO transaction and turn the model's
 * count-and-index accessors into lazy sequences. Net enumeration is filtered through a Delphi
 * service concentrator obtained from a native library and cached in a static field.
 * GetSourceDocument and GetProject return null while the global workspace is unset.
 */
using Melnotro.Dxp.Interfaces;
using DelphiObjects_Interfaces;
using DMObjectInteraction.Interfaces;
using DW;
using DXP;
using PCB;
using RT_Workspace;
using RT_ClientServerInterface;
using Rt_RawDataTypeDefinitions;
using Rt_UnifiedDataModel;
using RT_UnifiedDataModel;
using RT_SafeInterfaceList;
using RT_PCB;
using Rt_Schematic;
using RT_Schematic;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Edp.Classes;
using System.Collections.Generic;
using RT_SchematicInterfaces;

namespace Melnotro.DesignReuse.ServerModule.Helpers
{
    public static class EdpHelper
    {
        /// <summary>
        /// Cached result of GetDelphiServiceConcentrator; it stays null after a failed load, so
        /// every later access of DelphiServiceConcentrator tries the load again.
        /// </summary>
        private static IWSM_DelphiServiceConcentrator dscInstance;

        public static IProject GetProject(this IServerDocument serverDocument)
        {
            // Null when the document is not found in the workspace; otherwise the project that
            // owns it.
            return serverDocument.GetSourceDocument()?.DM_Project();
        }

        public static IDocument GetSourceDocument(this IServerDocument serverDocument)
        {
            var fileName = serverDocument.GetFileName();
            // Matches by the server document's file name; the null-conditional gives null when the
            // global workspace is not set.
            return EDP.GlobalVars.EDPWorkspace?.DM_GetDocumentFromPath(fileName);
        }

        public static bool IsFreeDocumentsProject(this IProject project)
        {
            // Reference comparison with the workspace's free-documents project; with no workspace
            // the right side is null, so only a null project gives true.
            return project == EDP.GlobalVars.EDPWorkspace?.DM_FreeDocumentsProject();
        }

        public static string GetDocumentPath(this IProject project, string documentKind)
        {
            // Uses the first logical document of the kind, or null when there is none.
            return project.GetLogicalDocuments(documentKind).FirstOrDefault()?.DM_FullPath();
        }

        public static IServerDocument GetAnyServerDocument(this IProject project, string documentKind)
        {
            var document = project.GetLogicalDocuments(documentKind).FirstOrDefault();
            if (document == null)
            {
                return null;
            }
            // Prefers the server document already attached to the model document and falls back to
            // a lookup through the client by the document's full path.
            return document.DM_ServerDocument() ?? DXP.GlobalVars.Client.GetServerDocument(document.DM_FullPath());
        }

        public static void Save(this IServerDocument document)
        {
            document?.DoFileSave("BINARY");
        }

        public static void Show(this IServerDocument document)
        {
            if (document != null)
            {
                DXP.GlobalVars.Client.ShowDocument(document);
            }
        }

        public static IServerDocument GetServerDocument(this IClient client, string documentPath)
        {
            // Returns the document the client already holds for the path; only otherwise is the
            // kind derived from the path and the document opened.
            var serverDocument = client.GetDocumentByPath(documentPath);
            if (serverDocument != null)
            {
                return serverDocument;
            }
            var documentKind = client.GetDocumentKindFromDocumentPath(documentPath);
            return client.OpenDocumentShowOrHide(documentKind, documentPath, true);
        }

        public static void AddViaECO(this IServerDocument document, IEnumerable<IDMObject> objects)
        {
            // The cast throws InvalidCastException when the document does not implement IECO.
            var eco = (IECO)document;
            eco.DM_Begin();
            try
            {
                objects.ForEach(o => { eco.DM_AddObject(TECO_Mode.eECO_DM_AddObject, o); });
            }
            finally
            {
                // In finally so DM_Begin is always matched by DM_End, even when adding an object
                // throws; objects added before the failure are not removed here.
                eco.DM_End();
            }
        }

        public static IEnumerable<IComponent> GetComponents(this IDocument document)
        {
            // The count is read once when enumeration starts, and as in the other count-and-index
            // iterators here, nothing runs until the sequence is enumerated.
            for (int count = document.DM_ComponentCount(), i = 0; i < count; i++)
            {
                yield return document.DM_Components(i);
            }
        }

        public static IEnumerable<INet> GetNets(this IProject project)
        {
            // When no helper is available this is null and the comparability filter below is
            // skipped, so every remaining net is returned.
            var dmObjectHelper = DelphiServiceConcentrator.DMObjectHelper();
            var projectDocument = project.DM_DocumentFlattened();
            for (int count = projectDocument.DM_NetCount(), i = 0; i < count; i++)
            {
                var net = projectDocument.DM_Nets(i);
                // Inferred nets and bus elements are skipped before the helper is consulted.
                if (net.DM_IsInferredObject() || net.DM_IsBusElement())
                {
                    continue;
                }
                if (dmObjectHelper == null || dmObjectHelper.IsValidForComparision(net))
                {
                    yield return net;
                }
            }
        }

        public static IEnumerable<IComponentClass> GetComponentClasses(this IDocument document)
        {
            for (int count = document.DM_ComponentClassCount(), i = 0; i < count; i++)
            {
                yield return document.DM_ComponentClasses(i);
            }
        }

        public static IEnumerable<IObjectClassCluster> GetClassClusters(this IDocument document)
        {
            for (int count = document.DM_ClassClusterCount(), i = 0; i < count; i++)
            {
                yield return document.DM_ClassClusters(i);
            }
        }

        public static IEnumerable<IPart> GetSubParts(this IComponent component)
        {
            for (int count = component.DM_SubPartCount(), i = 0; i < count; i++)
            {
                yield return component.DM_SubParts(i);
            }
        }

        public static IEnumerable<INetItem> GetPins(this INet net)
        {
            for (int count = net.DM_PinCount(), i = 0; i < count; i++)
            {
                yield return net.DM_Pins(i);
            }
        }

        public static IEnumerable<string> GetMembers(this IComponentClass componentClass)
        {
            for (int count = componentClass.DM_MemberCount(), i = 0; i < count; i++)
            {
                yield return componentClass.DM_Members(i);
            }
        }

        public static string ExtractObjectId(string id)
        {
            // Null and empty ids are returned unchanged.
            if (string.IsNullOrEmpty(id))
            {
                return id;
            }
            // Keeps the text after the last backslash: A\B\C gives C, an id without a backslash
            // comes back whole, and a trailing backslash gives an empty string.
            return id.Split('\\').Last();
        }

        #region Backup/Restore
        public static IWSM_DelphiServiceConcentrator DelphiServiceConcentrator => dscInstance ?? (dscInstance = GetDelphiServiceConcentrator());

        private static IWSM_DelphiServiceConcentrator GetDelphiServiceConcentrator()
        {
            IWSM_DelphiServiceConcentrator sc = null;
            // Loads WorkspaceManager.DLL from the system path; a zero handle means the load
            // failed, and null is returned.
            var handle = WindowsApi.LoadLibrary(DXP.Utils.MelnotroSystemPath + "WorkspaceManager.DLL");
            if (handle == IntPtr.Zero)
            {
                return null;
            }
            // Binds the DelphiServiceConcentrator export as a delegate; the interface comes back
            // through the out parameter, and the call's int result is not inspected.
            var pcsm = Marshal.GetDelegateForFunctionPointer(
                    WindowsApi.GetProcAddress(handle, "DelphiServiceConcentrator"),
                    typeof(DelphiServiceConcentratorMethod)) as DelphiServiceConcentratorMethod;
            pcsm?.Invoke(out sc);
            return sc;
        }

        /// <summary>
        /// Native export signature: stdcall, with an int return and the concentrator handed back as
        /// a COM interface in the out parameter.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate int DelphiServiceConcentratorMethod([MarshalAs(UnmanagedType.Interface)] out IWSM_DelphiServiceConcentrator concentrator);
        #endregion
    }
}
