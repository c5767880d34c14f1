/*
 * Resolves a model link to a local file and returns the single component or implementation inside
 * it, for schematic libraries, PCB libraries and simulation model files. Each Try method gets the
 * path through TryGetModelFile, which may fall back to a vault cache path. It then reuses a
 * library or document that is already open, or opens one itself. The result is wrapped in a
 * DisposableValue whose callback closes the library or document only when this method opened it,
 * so ones that were already open stay open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.PinsPanel.Utils;
using DXP;
using EDP;
using PCB;
using Rt_ComponentLibrary;
using Rt_Schematic;
using Rt_AdvSim;
using RT_ClientServerInterface;
using RT_PCB;
using SCH;

namespace Melnotro.PinsPanel.Infrastructure
{
    public static class ModelLinkHelper
    {
        public static bool TryGetSchComponent(IModelLink modelLink, out DisposableValue<ISch_Component> component)
        {
            component = null;

            if (modelLink == null)
            {
                return false;
            }

            // A link with neither a local nor a vault-cache file gives false before any server is
            // touched.
            if (!TryGetModelFile(modelLink, true, out var schLibFilePath))
            {
                return false;
            }

            IClient client = DXP.GlobalVars.Client;
            if (client == null)
            {
                return false;
            }

            // The schematic server may not be running yet. Starting it is tried once, and if it is
            // still missing the method throws rather than returning false.
            if (SCH.GlobalVars.SchServer == null)
            {
                client.StartServer("SCH");
            }
             
            if (SCH.GlobalVars.SchServer == null)
            {
                throw new InvalidOperationException("SCH.GlobalVars.SchServer is not available.");
            }
            ISch_Lib schLib = SCH.GlobalVars.SchServer.GetSchDocumentByPath(schLibFilePath) as ISch_Lib;
            // Records whether the library was loaded here, so only libraries this method opened
            // are destroyed afterwards.
            bool hadToOpenLibrary = false;
            if (schLib == null)
            {
                schLib = SCH.GlobalVars.SchServer.LoadSchDocumentByPath(schLibFilePath) as ISch_Lib;
                hadToOpenLibrary = true;
            }

            if (schLib == null)
            {
                throw new InvalidOperationException($"Could not load schematic library: {schLibFilePath}");
            }
            // ToList drains the lazy iterator, so its finally block destroys the iterator before
            // the component is handed out. SingleOrDefault gives null for a library with no
            // component and throws if it holds more than one.
            var linkedComponent = GetComponents(schLib).ToList().SingleOrDefault();

            if (linkedComponent == null)
            {
                if (hadToOpenLibrary)
                {
                    SCH.GlobalVars.SchServer.DestroySchLibrary(ref schLib);
                }
                return false;
            }

            // The lambda captures schLib and hadToOpenLibrary, so the cleanup targets the same
            // library that was loaded here.
            component = new DisposableValue<ISch_Component>(linkedComponent, () =>
            {
                if (hadToOpenLibrary)
                {
                    SCH.GlobalVars.SchServer.DestroySchLibrary(ref schLib);
                }
            });

            return true;
        }

        public static bool TryGetPcbLibComponent(IModelLink modelLink, out DisposableValue<IPCB_LibComponent> component)
        {
            component = null;

            if (modelLink == null)
            {
                return false;
            }

            // The same path-resolution and open-or-reuse steps are repeated against the PCB
            // server.
            if (!TryGetModelFile(modelLink, true, out var schIntFilePath))
            {
                return false;
            }

            IClient client = DXP.GlobalVars.Client;
            if (client == null)
            {
                return false;
            }

            if (PCB.GlobalVars.PCBServer == null)
            {
                client.StartServer("PCB");
            }

            if (PCB.GlobalVars.PCBServer == null)
            {
                throw new System.InvalidOperationException("PCB.GlobalVars.PCBServer is not available.");
            }

            IPCB_Library pcbLib = PCB.GlobalVars.PCBServer.GetPCBLibraryByPath(schIntFilePath);
            var hadToOpenLibrary = false;
            if (pcbLib == null)
            {
                pcbLib = PCB.GlobalVars.PCBServer.LoadPCBLibraryByPath(schIntFilePath);
                hadToOpenLibrary = true;
            }

            if (pcbLib == null)
            {
                throw new InvalidOperationException($"Could not load PCB library: {schIntFilePath}");
            }

            // As in the schematic case, a library with no component returns false and one with
            // several components throws.
            var linkedComponent = GetComponents(pcbLib).ToList().SingleOrDefault();

            if (linkedComponent == null)
            {
                if (hadToOpenLibrary)
                {
                    PCB.GlobalVars.PCBServer.DestroyPCBLibrary(ref pcbLib);
                }
                return false;
            }

            component = new DisposableValue<IPCB_LibComponent>(linkedComponent, () =>
            {
                if (hadToOpenLibrary)
                {
                    PCB.GlobalVars.PCBServer.DestroyPCBLibrary(ref pcbLib);
                }
            });
            return true;
        }

        public static bool TryGetSimImplementation(IModelLink modelLink, out DisposableValue<ISimImplementationFile> simImplementation)
        {
            simImplementation = null;
            if (!TryGetModelFile(modelLink, true, out var sim2FilePath))
            {
                return false;
            }

            // The simulation file is reached through the client's document API. An open document
            // is reused, otherwise it is opened as a SimModel document.
            var doc = DXP.GlobalVars.Client.GetDocumentByPath(sim2FilePath);
            var hadToOpenLibrary = false;
            if (doc == null)
            {
                doc = DXP.GlobalVars.Client.OpenDocument("SimModel", sim2FilePath);
                hadToOpenLibrary = true;
            }
            // If no implementation file is obtained, a document opened here is closed again before
            // returning false.
            var sim2File = ((doc as ISimModelImplementationDocument).GetSimModelFile()) as ISimImplementationFile;
            if (sim2File == null)
            {
                if (hadToOpenLibrary)
                {
                    DXP.GlobalVars.Client.CloseDocument(doc);
                }
                return false;
            }

            simImplementation = new DisposableValue<ISimImplementationFile>(sim2File, () => 
            { 
                if (hadToOpenLibrary)
                {
                    DXP.GlobalVars.Client.CloseDocument(doc);
                } 
            });
            return true;
        }

        public static bool TryGetModelFile(IModelLink modelLink, bool downloadIfNoLocalCopy, out string filePath)
        {
            // The alternate path is tried first. The vault cache path is used only when it is null
            // or empty, downloading is allowed and the link's vault is connected. When false is
            // returned, filePath may still hold that empty alternate path.
            filePath = modelLink.GetAltPath();
            if (string.IsNullOrEmpty(filePath))
            {
                if (!downloadIfNoLocalCopy)
                {
                    return false;
                }

                if (!VaultHelper.IsConnected(modelLink.GetVaultGUID()))
                {
                    return false;
                }

                filePath = GetVaultCacheFile(modelLink);
            }

            return !string.IsNullOrEmpty(filePath);
        }
        /// <summary>
        /// Finds the installed vault by the link's vault GUID and asks VaultHelper for the cache
        /// path of the linked revision. VaultHelper throws if the revision or its data folder
        /// cannot be found.
        /// </summary>
        private static string GetVaultCacheFile(IModelLink modelLink)
        {
            var vaultGuid = modelLink.GetVaultGUID();
            var revisionGuid = modelLink.GetRevisionGUID();
            var vault = EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(vaultGuid);
            var filePath = VaultHelper.DownloadItemRevisionFromVault(vault, revisionGuid);
            return filePath;
        }

        /// <summary>
        /// Lazily yields each component of a schematic library. The finally block destroys the
        /// iterator when enumeration ends or the enumerator is disposed, so callers should
        /// enumerate to the end or dispose it.
        /// </summary>
        private static IEnumerable<ISch_Component> GetComponents(ISch_Lib library)
        {
            ISch_Iterator iterator = library.SchLibIterator_Create() as ISch_Iterator;
            try
            {
                Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchComponent);
                iterator.AddFilter_ObjectSet(ref objectSet);
                ISch_BasicContainer container = iterator.FirstSchObject();
                while (container != null)
                {
                    if (container is ISch_Component component)
                    {
                        yield return component;
                    }

                    container = iterator.NextSchObject();
                }
            }
            finally
            {
                library.SchIterator_Destroy(ref iterator);
            }
        }

        /// <summary>
        /// Same pattern for PCB libraries, yielding only primitives that are library components.
        /// </summary>
        private static IEnumerable<IPCB_LibComponent> GetComponents(IPCB_Library library)
        {
            IPCB_LibraryIterator iterator = library.LibraryIterator_Create();
            try
            {
                IPCB_Primitive primitive = iterator.FirstPCBObject();
                while (primitive != null)
                {
                    if (primitive is IPCB_LibComponent component)
                    {
                        yield return component;
                    }

                    primitive = iterator.NextPCBObject();
                }
            }
            finally
            {
                library.LibraryIterator_Destroy(ref iterator);
            }
        }
    }
}
