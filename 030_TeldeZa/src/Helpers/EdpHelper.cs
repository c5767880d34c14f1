/*
 * Wraps the host's automation interfaces as extension methods: the workspace document model
 * (objects with DM_ accessors), the PCB server with its boards, primitives, layer stacks and
 * libraries, and a native comparison entry point. Most enumerators turn the host's
 * count-plus-index accessors or First/Next iterators into lazy IEnumerable sequences, so nothing
 * is read until the caller enumerates, and board, library and group iterators are released in
 * finally blocks once enumeration ends or is disposed. Server accessors such as GetPcbServer start
 * the named server on every call before fetching its module, and GetLsmServer starts the PCB
 * server first. Connectivity helpers build pin-to-pin paths, wrap them as WideConnection objects
 * and can merge two such sets. Layer helpers convert between V6 and V7 layer identifiers, classify
 * layers and map them to display names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Connections;
using TeldeZa.Geometry;
using TeldeZa.Pcb.Connections;
using Basic;
using EDP.Documents;
using PCB;
using PCB.Library;
using RT_Library;
using RT_PCB;
using PCBInterfaces;
using RT_LibraryInterface;
using RT_Workspace;
using RT_ClientServerInterface;
using RT_IntegratedLibrary;
using SchInterfaces;
using Rt_LayerStackManager.Interfaces;
using InstDataHandler.Classes;
using InstDataInterfaces.Interfaces;
using ISch.Classes;

namespace TeldeZa.Helpers
{
    public static partial class EdpHelper
    {
        /// <summary>
        /// Signature of the CreateComparisonRunner export used by GetComparisonRunner: a stdcall,
        /// Unicode function that returns an int status and hands the runner interface back through
        /// an out parameter.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate int CreateComparisonRunnerMethod([MarshalAs(UnmanagedType.Interface)] out Differences.Interfaces.IComparisonRunner runner);

        /// <summary>
        /// Win32 import used by GetComparisonRunner to map the host's DLL into the process; a zero
        /// handle means the load failed.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string dllToLoad);

        /// <summary>
        /// Win32 import that resolves an exported function by name in a module loaded through
        /// LoadLibrary.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr module, string procedureName);

        /// <summary>
        /// Resolves the workspace by starting the "WorkspaceManager" server and casting the DXP
        /// workspace to IWorkspace. Each failure throws its own exception instead of returning
        /// null, so a caller never receives null from this method.
        /// </summary>
        public static RT_Workspace.IWorkspace GetWorkspace(this RT_ClientServerInterface.IClient client)
        {
            bool wsmStarted = client.StartServer("WorkspaceManager");
            if (!wsmStarted)
            {
                throw new TypeLoadException("Cannot start WorkspaceManager");
            }

            // Starting the server is a precondition; the workspace object is requested only after
            // StartServer reported success.
            RT_ClientServerInterface.IDXPWorkSpace dxpWorkSpace = client.GetDXPWorkspace();

            if (dxpWorkSpace == null)
            {
                throw new InvalidCastException("dxpWorkspace is null");
            }

            // The DXP workspace comes back under a client-server interface; the IWorkspace view
            // needed by the DM_ helpers is reached with an as cast, which yields null instead of
            // throwing when the object lacks that interface.
            RT_Workspace.IWorkspace workspace = dxpWorkSpace as RT_Workspace.IWorkspace;

            if (workspace == null)
            {
                throw new InvalidCastException("dxpWorkspace is not an IWorkspace");
            }

            return workspace;
        }

        /// <summary>
        /// Builds a document id: for a document inside a project, the relative path computed by
        /// CommonHelper.GetRelativePath from the project file path and the document path. A
        /// document without a project is identified by its file name alone, so two such documents
        /// with the same name in different folders share an id.
        /// </summary>
        public static string GetId(this RT_Workspace.IDocument document)
        {
            var project = document.DM_Project();

            if (project != null)
            {
                return CommonHelper.GetRelativePath(project.DM_ProjectFullPath(), document.DM_FullPath());
            }
            else
            {
                // Documents will be considered as free documents opened in the user workspace
                return document.DM_FileName();
            }
        }

        /// <summary>
        /// Same id scheme as the IDocument overload, starting from any document-model object: the
        /// owner document's project decides between a project-relative path of the owner document
        /// and the owner document's name. A null owner document is absorbed by ?. and falls into
        /// the name branch.
        /// </summary>
        public static string GetId(this RT_Workspace.IDMObject obj)
        {
            var project = obj.DM_OwnerDocument()?.DM_Project();

            if (project != null)
            {
                return CommonHelper.GetRelativePath(project.DM_ProjectFullPath(), obj.DM_OwnerDocumentFullPath());
            }
            else
            {
                // Documents will be considered as free documents opened in the user workspace
                return obj.DM_OwnerDocumentName();
            }
        }

        /// <summary>
        /// Reports whether the workspace already holds a project for this path, without opening
        /// one.
        /// </summary>
        public static bool IsProjectOpen(this IClient client, string projectPath)
        {
            return client.GetWorkspace()?.DM_GetProjectFromPath(projectPath) != null;
        }

        /// <summary>
        /// Opens a project after checking that the path is not blank and the file exists;
        /// DM_OpenProject is called with false as its second argument, and a null result becomes an
        /// exception, so callers get either a project or an error.
        /// </summary>
        public static RT_Workspace.IProject OpenProject(this IClient client, string projectPath)
        {
            if (string.IsNullOrWhiteSpace(projectPath))
            {
                throw new Exception("Project path is empty");
            }

            if (!File.Exists(projectPath))
            {
                throw new FileNotFoundException($"Project file \"{projectPath}\" not found");
            }

            var project = client.GetWorkspace().DM_OpenProject(projectPath, false);
            if (project == null)
            {
                throw new Exception($"Cannot open project \"{projectPath}\"");
            }
            return project;
        }

        /// <summary>
        /// Closes by path through the workspace, with none of the checks OpenProject performs.
        /// </summary>
        public static void CloseProject(this IClient client, string projectPath)
        {
            client.GetWorkspace().DM_CloseProject(projectPath);
        }

        /// <summary>
        /// The workspace keeps loose documents in a pseudo-project that is recognised only by its
        /// project file name "Free Documents", compared ignoring case.
        /// </summary>
        public static bool IsFreeDocumentsProject(this RT_Workspace.IProject project)
        {
            return string.Equals(
                project.DM_ProjectFileName(),
                "Free Documents",
                StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns the workspace document for a file, loading it when needed. A blank path or a
        /// missing file throws. A path the workspace already knows returns that document as is;
        /// otherwise the kind is derived from the path, the file is opened through the client,
        /// added to the Free Documents project and looked up again. The final lookup's result is
        /// returned as it comes, null included.
        /// </summary>
        public static RT_Workspace.IDocument LoadDocument(this IClient client, string documentPath)
        {
            if (string.IsNullOrWhiteSpace(documentPath))
            {
                throw new Exception("Document path is empty");
            }

            if (!File.Exists(documentPath))
            {
                throw new FileNotFoundException($"Document \"{documentPath}\" not found");
            }

            var workspace = client.GetWorkspace();
            // A document already known to the workspace, in a project or as a free document, is
            // reused, so the open and add steps below run only for files not yet loaded.
            var document = workspace.DM_GetDocumentFromPath(documentPath);

            if (document != null)
            {
                return document;
            }

            // The document kind is derived from the path so the client's open call receives a kind
            // to go with the file.
            var documentKind = client.GetDocumentKindFromDocumentPath(documentPath);

            client.OpenDocumentShowOrHide(documentKind, documentPath, true);

            // Adding a document to this project will not open it a second time (if it's been opened already)
            workspace.DM_FreeDocumentsProject().DM_AddSourceDocument(documentPath);

            // Return document from the Free Documents project
            return workspace.DM_GetDocumentFromPath(documentPath);
        }

        /// <summary>
        /// Lazily yields each logical document of the project; the count is read once when
        /// enumeration starts, so documents added during enumeration are not reached.
        /// </summary>
        public static IEnumerable<RT_Workspace.IDocument> GetDocuments(this RT_Workspace.IProject project)
        {
            int documentCount = project.DM_LogicalDocumentCount();

            for (int i = 0; i < documentCount; i++)
            {
                yield return project.DM_LogicalDocuments(i);
            }
        }

        /// <summary>
        /// Lazily yields the net's lines by index, using the count read when enumeration starts.
        /// </summary>
        public static IEnumerable<RT_Workspace.ILine> GetLines(this RT_Workspace.INet net)
        {
            int lineCount = net.DM_LineCount();
            for (int i = 0; i < lineCount; i++)
            {
                yield return net.DM_Lines(i);
            }
        }

        /// <summary>
        /// Yields every net item of the net (the DM_AllNetItems accessors) in index order.
        /// </summary>
        public static IEnumerable<RT_Workspace.INetItem> GetNetItems(this RT_Workspace.INet net)
        {
            int netItemCount = net.DM_AllNetItemCount();
            for (int i = 0; i < netItemCount; i++)
            {
                yield return net.DM_AllNetItems(i);
            }
        }

        /// <summary>
        /// Returns a unique id for parts and net items only; any other object gives null. A part id
        /// loses a leading "$$$" marker, e.g. "$$$ABCDEF" becomes "ABCDEF", while ids without the
        /// marker, empty ids and null pass through unchanged. Net items use their full unique id.
        /// </summary>
        public static string GetUniqueId(this RT_Workspace.IDMObject obj)
        {
            if (obj is RT_Workspace.IPart part)
            {
                string uniqueId = part.DM_UniqueId();

                // The empty check runs first so StartsWith is never called on a null id.
                if (!string.IsNullOrEmpty(uniqueId) && uniqueId.StartsWith("$$$"))
                {
                    uniqueId = uniqueId.Remove(0, "$$$".Length);
                }

                return uniqueId;
            }

            if (obj is RT_Workspace.INetItem netItem)
            {
                return netItem.DM_FullUniqueId();
            }

            return null;
        }

        /// <summary>
        /// Returns DM_SchHandle when it is non-empty; otherwise object classes fall back to their
        /// name and rules to their unique id, and any other object without a schematic handle gives
        /// null.
        /// </summary>
        public static string GetSchObjectHandle(RT_Workspace.IDMObject obj)
        {
            // Most schematic objects support DM_SchHandle() but not all (e.g. Net). For the objects that do not support
            // it, we need to pick a custom composite identifier instead.

            string handle = obj.DM_SchHandle();
            if (!string.IsNullOrEmpty(handle))
            {
                return handle;
            }

            // Object classes are tested before rules, so an object implementing both interfaces is
            // identified by its class name.
            if (obj is RT_Workspace.IObjectClass objClass)
            {
                // E.g. Net Class K_kasl1
                return objClass.DM_Name();
            }

            if (obj is RT_Workspace.IRule rule)
            {
                // E.g. Differential Pair Class Rule_DIFFPAIRS_1_10
                return rule.DM_UniqueId();
            }

            return null;
        }

        /// <summary>
        /// PCB-side counterpart: returns DM_PcbHandle as is, with no fallback for an empty handle.
        /// </summary>
        public static string GetPcbObjectHandle(RT_Workspace.IDMObject obj)
        {
            return obj.DM_PcbHandle();
        }

        /// <summary>
        /// Picks the handle getter by document kind: "SCH" and "SCHDOT" use the schematic handle,
        /// "PCB" the PCB handle, and any other kind (matched case-sensitively) leaves handle null.
        /// Returns true only for a non-empty handle, so callers can branch on the result and then
        /// use the out value.
        /// </summary>
        public static bool GetObjectHandle(RT_Workspace.IDMObject obj, string documentKind, out string handle)
        {
            handle = null;
            switch (documentKind)
            {
                case "SCH":
                case "SCHDOT":
                    handle = GetSchObjectHandle(obj);
                    break;
                case "PCB":
                    handle = GetPcbObjectHandle(obj);
                    break;
            }
            return !string.IsNullOrEmpty(handle);
        }

        /// <summary>
        /// Lazily yields the document's components by index.
        /// </summary>
        public static IEnumerable<RT_Workspace.IComponent> GetComponents(this RT_Workspace.IDocument document)
        {
            int componentCount = document.DM_ComponentCount();
            for (int i = 0; i < componentCount; i++)
            {
                yield return document.DM_Components(i);
            }
        }

        /// <summary>
        /// Lazily yields each sub-part of the component by index.
        /// </summary>
        public static IEnumerable<RT_Workspace.IPart> GetParts(this RT_Workspace.IComponent component)
        {
            int partCount = component.DM_SubPartCount();
            for (int i = 0; i < partCount; i++)
            {
                yield return component.DM_SubParts(i);
            }
        }

        /// <summary>
        /// Lazily yields the component's pins as net items by index.
        /// </summary>
        public static IEnumerable<RT_Workspace.INetItem> GetPins(this RT_Workspace.IComponent component)
        {
            int pinCount = component.DM_PinCount();
            for (int i = 0; i < pinCount; i++)
            {
                yield return component.DM_Pins(i);
            }
        }

        /// <summary>
        /// Yields the object's parameters; with includeSystemParameters false, those flagged by
        /// DM_IsSystemParameter are skipped. Filtering happens per item during enumeration, so
        /// fewer items than DM_ParameterCount may come out.
        /// </summary>
        public static IEnumerable<RT_Workspace.IParameter> GetParameters(this RT_Workspace.IDMObject obj, bool includeSystemParameters)
        {
            int paramCount = obj.DM_ParameterCount();
            for (int i = 0; i < paramCount; i++)
            {
                RT_Workspace.IParameter param = obj.DM_Parameters(i);

                if (includeSystemParameters || !param.DM_IsSystemParameter())
                {
                    yield return param;
                }
            }
        }

        /// <summary>
        /// Yields the member names of an object class as strings, in index order.
        /// </summary>
        public static IEnumerable<string> GetMembers(this RT_Workspace.IObjectClass objectClass)
        {
            var memberCount = objectClass.DM_MemberCount();

            for (int i = 0; i < memberCount; i++)
            {
                yield return objectClass.DM_Members(i);
            }
        }

        /// <summary>
        /// Splits a handle at its last backslash into a document id and an object id. Example:
        /// "C:\Boards\Main.PcbDoc\ABCD" gives documentId "C:\Boards\Main.PcbDoc" and id "ABCD". A
        /// handle with no backslash becomes the id with a null documentId, a null or empty handle
        /// leaves both null, and a trailing backslash gives an empty id.
        /// </summary>
        public static void SplitHandle(string handle, out string documentId, out string id)
        {
            documentId = null;
            id = null;
            if (string.IsNullOrEmpty(handle))
            {
                return;
            }

            // The last separator is used so a document id that is itself a folder path keeps all
            // of its backslashes.
            int pos = handle.LastIndexOf('\\');
            if (pos == -1)
            {
                id = handle;
                return;
            }

            documentId = handle.Substring(0, pos);
            id = handle.Substring(pos + 1);
        }

        /// <summary>
        /// Wrapper over SplitHandle that keeps only the document part; null when the handle holds
        /// no backslash.
        /// </summary>
        public static string GetDocumentIdByObjectHandle(string handle)
        {
            SplitHandle(handle, out string documentId, out string id);
            return documentId;
        }

        /// <summary>
        /// Converts a document-model line into a geometry Segment from (DM_LX, DM_LY) to (DM_HX,
        /// DM_HY). The parameter is typed object so untyped items can be passed; anything that is
        /// not an ILine gives null. The segment's handle comes from the caller's delegate, e.g.
        /// GetSchObjectHandle.
        /// </summary>
        public static Segment DmLineToSegment(this object line, Func<RT_Workspace.IDMObject, string> getHandle)
        {
            if (!(line is RT_Workspace.ILine dmLine))
            {
                return null;
            }

            return new Segment(new System.Drawing.Point(dmLine.DM_LX(), dmLine.DM_LY()),
                new System.Drawing.Point(dmLine.DM_HX(), dmLine.DM_HY()))
                {
                    Handle = getHandle(dmLine)
                };
        }

        /// <summary>
        /// Lazily yields the parameter's varied value items by index.
        /// </summary>
        public static IEnumerable<WS_Interfaces.IVariedValueItem> GetVariedValueItems(this RT_Workspace.IParameter parameter)
        {
            var itemCount = parameter.DM_VariedValueItemCount();

            for (int i = 0; i < itemCount; i++)
            {
                yield return parameter.DM_VariedValueItems(i);
            }
        }

        /// <summary>
        /// Gets the PCB board behind a workspace document through its server document; null when
        /// the document is null, has no server document, or the server document is not a PCB
        /// document interface.
        /// </summary>
        public static PCBInterfaces.IPCB_Board2 GetBoard(this RT_Workspace.IDocument document)
        {
            var serverDoc = document?.DM_ServerDocument();
            return (serverDoc as PCBInterfaces.IPCBDocumentInterface)?.GetIBoard();
        }

        /// <summary>
        /// Same board lookup starting from a server document; anything that is not a PCB document
        /// interface gives null.
        /// </summary>
        public static PCBInterfaces.IPCB_Board2 GetBoard(this RT_ClientServerInterface.IServerDocument document)
        {
            return (document as PCBInterfaces.IPCBDocumentInterface)?.GetIBoard();
        }

        /// <summary>
        /// Creates a standalone board object through the PCB server's object factory, with no
        /// dimension kind and default creation mode, and throws if the factory returns nothing. No
        /// document is opened for it; CreatePcbBoardWithDocument is the variant that creates one.
        /// </summary>
        public static RT_PCB.IPCB_Board CreateBoard(this IClient client)
        {
            var board = (RT_PCB.IPCB_Board)client.GetPcbServer().PCBObjectFactory(
                RT_PCB.TObjectId.eBoardObject,
                RT_PCB.TDimensionKind.eNoDimension,
                RT_PCB.TObjectCreationMode.eCreate_Default);
            if (board == null)
            {
                throw new Exception("PCB board has not been created.");
            }
            return board;
        }

        /// <summary>
        /// Opens a new PCB document named by a fresh GUID, so repeated calls don't clash on
        /// document names, and returns its board. The false argument goes to OpenNewDocument as is,
        /// and the board is null if the returned document is not a PCB document.
        /// </summary>
        public static RT_PCB.IPCB_Board CreatePcbBoardWithDocument(this IClient client)
        {
            var docName = Guid.NewGuid().ToString();
            var sourceDocument = client.OpenNewDocument("PCB", docName, docName, false);
            return sourceDocument.GetBoard();
        }

        /// <summary>
        /// Returns the board's IPCB_BoardUnionManager2 view and throws NullReferenceException when
        /// the board doesn't implement it; GetSimpleUnions goes through here.
        /// </summary>
        public static RT_PCB.IPCB_BoardUnionManager2 GetUnionManager(this RT_PCB.IPCB_Board pcbBoard)
        {
            var unionManager = pcbBoard as RT_PCB.IPCB_BoardUnionManager2;
            if (!(pcbBoard is RT_PCB.IPCB_BoardUnionManager2))
            {
                throw new NullReferenceException("IPCB_BoardUnionManager2 interface not supported by IPCB_Board");
            }
            return unionManager;
        }

        /// <summary>
        /// Returns the group that owns a primitive, tested in the order component, polygon,
        /// dimension, coordinate; the first state flag set wins and a free primitive gives null.
        /// GetSimpleUnionIndex uses a non-null result to skip primitives that sit inside a group.
        /// </summary>
        public static RT_PCB.IPCB_Group GetParent(this RT_PCB.IPCB_Primitive pcbPrim)
        {
            if (pcbPrim.GetState_InComponent())
            {
                return pcbPrim.GetState_Component();
            }
            if (pcbPrim.GetState_InPolygon())
            {
                return pcbPrim.GetState_Polygon();
            }
            if (pcbPrim.GetState_InDimension())
            {
                return pcbPrim.GetState_Dimension();
            }
            if (pcbPrim.GetState_InCoordinate())
            {
                return pcbPrim.GetState_Coordinate();
            }
            return null;
        }

        /// <summary>
        /// Creates a primitive of the given kind through the PCB server factory, always with no
        /// dimension kind and the default creation mode; the result is not added to any board here.
        /// </summary>
        public static RT_PCB.IPCB_Primitive CreatePrimitive(this RT_ClientServerInterface.IClient client, RT_PCB.TObjectId objectId)
        {
            return client.GetPcbServer().PCBObjectFactory(objectId, RT_PCB.TDimensionKind.eNoDimension, RT_PCB.TObjectCreationMode.eCreate_Default);
        }

        /// <summary>
        /// Creates an object class whose members are of the given kind, through the PCB server.
        /// </summary>
        public static RT_PCB.IPCB_ObjectClass CreateObjectClass(this RT_ClientServerInterface.IClient client, RT_PCB.TClassMemberKind kind)
        {
            return client.GetPcbServer().PCBClassFactoryByClassMember(kind);
        }

        /// <summary>
        /// Creates a design rule of the given kind, through the PCB server.
        /// </summary>
        public static RT_PCB.IPCB_Rule CreateRule(this RT_ClientServerInterface.IClient client, RT_PCB.TRuleKind kind)
        {
            return client.GetPcbServer().PCBRuleFactory(kind);
        }

        /// <summary>
        /// Returns the PCB server's parameters factory.
        /// </summary>
        public static RT_PCB.IPCB_ParametersFactory GetParametersFactory(this RT_ClientServerInterface.IClient client)
        {
            return client.GetPcbServer().GetParametersFactory();
        }

        /// <summary>
        /// Creates an empty host primitive list; ToPcbPrimitiveList builds on it.
        /// </summary>
        public static RT_PCB.IPCB_PrimitiveList CreatePrimitiveList(this RT_ClientServerInterface.IClient client)
        {
            return client.GetPcbServer().CreatePCBPrimitiveList();
        }

        public static RT_PCB.IPCB_PrimitiveGroups CreatePrimitiveGroups(this RT_ClientServerInterface.IClient client)
        {
            return client.GetPcbServer().CreatePCBPrimitiveGroups();
        }

        /// <summary>
        /// Returns the PCB server's system options object.
        /// </summary>
        public static RT_PCB.IPCB_SystemOptions GetSystemOptions(this RT_ClientServerInterface.IClient client)
        {
            return client.GetPcbServer().GetState_SystemOptions();
        }

        /// <summary>
        /// Creates an empty contour through the PCB server.
        /// </summary>
        public static RT_PCB.IPCB_Contour CreateContour(this RT_ClientServerInterface.IClient client)
        {
            return client.GetPcbServer().PCBContourFactory();
        }

        /// <summary>
        /// Destroys a primitive through the server; the reference is passed by ref so the server
        /// can update the caller's variable.
        /// </summary>
        public static void DestroyPCBObject(this RT_ClientServerInterface.IClient client, ref RT_PCB.IPCB_Primitive primitive)
        {
            client.GetPcbServer().DestroyPCBObject(ref primitive);
        }

        /// <summary>
        /// Searches for the PCB library holding a footprint and returns true with its path on the
        /// first hit. Three searches run in order: the library interface with the vault and
        /// revision GUIDs, the library interface again with the source library and design item id
        /// (the GUID pair is kept unless one of them is empty), and finally the integrated library
        /// manager by footprint name alone. A missing library interface or integrated library
        /// manager ends the search with false.
        /// </summary>
        public static bool FindPcbLibrary(this RT_ClientServerInterface.IClient client, string sourceLib, string footprintName, string vaultGuid, string revisionGuid, string designItemId, out string foundLibraryPath)
        {
            foundLibraryPath = null;

            var libraryInterface = client.GetLibraryInterface();
            if (libraryInterface == null)
            {
                return false;
            }

            var libIdentifierKind = TLibIdentifierKind.eLibIdentifierKind_Any;

            // Libraries in the configuration
            string foundLibraryName = string.Empty;
            // First search: the vault GUID goes into the library identifier argument with an empty
            // item id, alongside the revision GUID and footprint name.
            if (libraryInterface.FindComponentAndModelLibraryPath(libIdentifierKind, vaultGuid, "", revisionGuid, footprintName, "PCBLIB", out foundLibraryName, out foundLibraryPath))
            {
                return true;
            }

            // Second search arguments start as the GUID pair and switch to the source library and
            // design item id when either GUID is empty, e.g. a component with no vault GUID
            // searches by its source library.
            var sourceLibrary = vaultGuid;
            var designeItemId = revisionGuid;

            // Fallback to source component library
            if (string.IsNullOrEmpty(sourceLibrary) || string.IsNullOrEmpty(designeItemId))
            {
                sourceLibrary = sourceLib;
                designeItemId = designItemId;
            }

            // Libraries in the 'Installed Libraries' (all availalbe ones)
            if (libraryInterface.FindComponentAndModelLibraryPath(TLibIdentifierKind.eLibIdentifierKind_Any, sourceLibrary, designeItemId, revisionGuid, footprintName, "PCBLIB", out foundLibraryName, out foundLibraryPath))
            {
                return true;
            }

            // Last resort: the integrated library manager, searched by footprint name with an
            // empty library identifier; foundLibraryName is overwritten with the source library
            // path, but only foundLibraryPath decides the result.
            var integratedLibrary = client.GetIntegratedLibrary();
            if (integratedLibrary == null)
            {
                return false;
            }

            // Libraries in the currently opened library 
            foundLibraryName = integratedLibrary.FindDatafileEntitySourceLibraryPath(TLibIdentifierKind.eLibIdentifierKind_Any, "", footprintName, "PCBLIB");
            foundLibraryPath = integratedLibrary.FindDatafileEntityLibraryPath(TLibIdentifierKind.eLibIdentifierKind_Any, "", footprintName, "PCBLIB");
            return !string.IsNullOrEmpty(foundLibraryPath);
        }

        /// <summary>
        /// Looks for the footprint library beside the board file: only the file name part of
        /// libraryName is kept and matched in the board's own folder, not in subfolders. A file
        /// found there is installed in the integrated library manager and the footprint is looked
        /// up there; the result is true only when a library path comes back.
        /// </summary>
        public static bool TryExpandLibraryPath(this IClient client, RT_PCB.IPCB_Board pcbBoard, string libraryName, string footprintName, out string foundLibraryPath)
        {
            foundLibraryPath = null;

            if (pcbBoard == null || string.IsNullOrEmpty(libraryName))
            {
                return false;
            }

            libraryName = Path.GetFileName(libraryName);

            // libraryName is used as the search pattern of Directory.GetFiles; when nothing
            // matches, FirstOrDefault gives null and the File.Exists check below returns false for
            // it.
            var candidatePath = Directory.GetFiles(Path.GetDirectoryName(pcbBoard.GetState_FileName()), libraryName, SearchOption.TopDirectoryOnly).FirstOrDefault();

            if (!File.Exists(candidatePath))
            {
                return false;
            }

            var integratedLibrary = client.GetIntegratedLibrary();
            // With no integrated library manager, ?. skips both install and lookup,
            // foundLibraryPath stays null and the method returns false.
            integratedLibrary?.InstallLibrary(candidatePath);

            foundLibraryPath = integratedLibrary?.FindDatafileEntityLibraryPath(TLibIdentifierKind.eLibIdentifierKind_Any, "", footprintName, "PCBLIB");
            return !string.IsNullOrEmpty(foundLibraryPath);
        }

        /// <summary>
        /// Loads a component's footprint from a library found by FindPcbLibrary or, failing that,
        /// by TryExpandLibraryPath beside the board; false when neither finds one. A library found
        /// by the search has its cached file refreshed first. The pattern is rewritten to
        /// "FileName=&lt;path&gt;|Footprint=&lt;pattern&gt;", e.g.
        /// "FileName=C:\Libs\R.PcbLib|Footprint=R0603", before LoadCompFromLibrary runs; the source
        /// footprint library is written back and SetState_XSizeYSize is called whatever the load
        /// result.
        /// </summary>
        public static bool LoadComponentFromLibrary(this RT_ClientServerInterface.IClient client, RT_PCB.IPCB_Component comp)
        {
            var integratedLibraryManager = client.GetIntegratedLibrary();
            string libPath = string.Empty;
            bool result;
            if (FindPcbLibrary(client, comp.GetState_SourceComponentLibrary(), comp.GetState_Pattern(), comp.GetState_VaultGUID(), comp.GetState_ItemRevisionGUID(), comp.GetState_SourceCompDesignItemID(), out libPath))
            {
                integratedLibraryManager?.UpdateCachedFileIfNecessary(libPath);
            }
            else if (!TryExpandLibraryPath(client, comp.GetState_Board(), comp.GetState_SourceFootprintLibrary(), comp.GetState_Pattern(), out libPath))
            {
                return false;
            }
            // The source footprint library is saved before the load and restored after it, so the
            // value after loading is the one from before.
            var savelibname = comp.GetState_SourceFootprintLibrary();
            comp.SetState_Pattern("FileName=" + libPath + "|Footprint=" + comp.GetState_Pattern());

            if (!comp.LoadCompFromLibrary())
            {
                result = false;
            }
            else
            {
                result = true;
            }
            comp.SetState_SourceFootprintLibrary(savelibname);
            comp.SetState_XSizeYSize();
            return result;
        }

        /// <summary>
        /// Starts the "PCB" server and returns its module as IPCB_ServerInterface; the StartServer
        /// result is ignored and only a null module throws. Every PCB factory helper here goes
        /// through this method, so each call repeats the start request.
        /// </summary>
        public static RT_PCB.IPCB_ServerInterface GetPcbServer(this RT_ClientServerInterface.IClient client)
        {
            client.StartServer("PCB");
            var pcbServer = client.GetServerModuleByName("PCB") as RT_PCB.IPCB_ServerInterface;
            if (pcbServer != null)
            {
                return pcbServer;
            }
            throw new Exception("Failed to get PCB server");
        }

        /// <summary>
        /// Returns the layer stack manager module after starting the PCB server and then the
        /// "LayerStackManager" server; a missing module throws.
        /// </summary>
        public static Rt_LayerStackManager.Interfaces.ILayerStackManager GetLsmServer(this RT_ClientServerInterface.IClient client)
        {
            // Load PCB server before LSM
            client.GetPcbServer();

            client.StartServer("LayerStackManager");
            var lsmServer = client.GetServerModuleByName("LayerStackManager") as Rt_LayerStackManager.Interfaces.ILayerStackManager;
            if (lsmServer != null)
            {
                return lsmServer;
            }
            throw new Exception("Failed to get LSM server");
        }

        /// <summary>
        /// Starts the "IntegratedLibrary" server before asking DxpHelper for the manager; callers
        /// in this class check the result for null or use ?.
        /// </summary>
        public static RT_IntegratedLibrary.IIntegratedLibraryManager GetIntegratedLibrary(this RT_ClientServerInterface.IClient client)
        {
            client.StartServer("IntegratedLibrary");
            return DxpHelper.LoadIntegratedLibraryManager();
        }

        /// <summary>
        /// Starts the "LibraryInterface" server before loading it through DxpHelper; FindPcbLibrary
        /// treats a null result as not found.
        /// </summary>
        public static RT_LibraryInterface.ILibraryInterface GetLibraryInterface(this RT_ClientServerInterface.IClient client)
        {
            client.StartServer("LibraryInterface");
            return DxpHelper.LoadLibraryInterface();
        }

        /// <summary>
        /// True for dielectric layers that are not solder mask layers; solder mask layers that are
        /// dielectric layers too are kept by GetLayerObjects.
        /// </summary>
        private static bool IsInnerDielectricLayer(this RT_PCB.IPCB_LayerObject layerObj)
        {
            return layerObj is RT_PCB.IPCB_DielectricLayer && !(layerObj is RT_PCB.IPCB_SolderMaskLayer);
        }

        /// <summary>
        /// Converts a V6 layer to a V7 layer by storing the enum value in ID through a byte cast,
        /// so only the low eight bits of the value survive.
        /// </summary>
        public static Basic.TV7_Layer ToV7_Layer(this RT_PCB.TV6_Layer layerV6)
        {
            // Convert from V6 to V7 via manual 'type casting'
            return new Basic.TV7_Layer() { ID = (byte)layerV6 };
        }

        /// <summary>
        /// Reverse conversion: reads the V7 layer's DEBUGV6LAYER value and casts it to the V6 enum.
        /// </summary>
        public static RT_PCB.TV6_Layer ToV6_Layer(this Basic.TV7_Layer layerV7)
        {
            // Convert from V7 to V6 via DEBUG method
            return (RT_PCB.TV6_Layer)layerV7.DEBUGV6LAYER;
        }

        /// <summary>
        /// Lazily yields the substacks of the board's master stack; SubstackCount is re-read on
        /// every loop test.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_LayerStack> GetSubstacks(this RT_PCB.IPCB_Board pcbBoard)
        {
            var pcbMasterStack = pcbBoard.GetState_MasterStack();

            for (int i = 0; i < pcbMasterStack.SubstackCount(); i++)
            {
                var substack = pcbMasterStack.GetState_Substacks(i);
                yield return substack;
            }
        }

        /// <summary>
        /// Yields layer objects in a fixed order: layer stack layers without inner dielectrics,
        /// then a multi-layer object, then five service layers (pad holes, via holes, background,
        /// drill drawing, drill guide), then enabled mechanical layers. Each group has its own
        /// flag, and with includeMechanical false the sequence ends after the service layers. The
        /// master stack is expected to implement IPCB_MasterLayerStack2.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_LayerObject> GetLayerObjects(this RT_PCB.IPCB_Board pcbBoard, bool includeLayerstack, bool includeMechanical, bool includeMultiLayer, bool includeServiceLayers)
        {
            RT_PCB.IPCB_MasterLayerStack2 layerStack = pcbBoard.GetState_MasterStack() as RT_PCB.IPCB_MasterLayerStack2;

            if (includeLayerstack)
            {
                var layerIterator = layerStack.Iterator();
                while (layerIterator.Next())
                {
                    var layerObj = layerIterator.LayerObject();

                    if (IsInnerDielectricLayer(layerObj))
                    {
                        // Inner dielectric layers are skipped from the Layer Stack Manager UI, so ignoring them here, too
                        continue;
                    }

                    yield return layerObj;
                }
            }

            if (includeMultiLayer)
            {
                // The multi-layer and the service layers are not stack members, so layer objects
                // for them are created from their V7 ids through the stack.
                yield return layerStack.CreateLayer(new Basic.TV7_Layer() { ID = (uint)RT_PCB.TV6_Layer.eV6_MultiLayer });
            }

            if (includeServiceLayers)
            {
                yield return layerStack.CreateLayer(RT_PCB.TV6_Layer.eV6_PadHoleLayer.ToV7_Layer());
                yield return layerStack.CreateLayer(RT_PCB.TV6_Layer.eV6_ViaHoleLayer.ToV7_Layer());
                yield return layerStack.CreateLayer(RT_PCB.TV6_Layer.eV6_BackGroundLayer.ToV7_Layer());
                yield return layerStack.CreateLayer(RT_PCB.TV6_Layer.eV6_DrillDrawing.ToV7_Layer());
                yield return layerStack.CreateLayer(RT_PCB.TV6_Layer.eV6_DrillGuide.ToV7_Layer());
            }

            if (!includeMechanical)
            {
                yield break;
            }

            // Mechanical layers are probed by number from 1 through 1024 and only the ones
            // reporting enabled are yielded.
            for (int index = 1; index <= 1024; index++)
            {
                var mechanicalLayer = layerStack.GetMechanicalLayer(index);
                if (mechanicalLayer.GetState_MechLayerEnabled())
                {
                    yield return mechanicalLayer;
                }
            }
        }

        /// <summary>
        /// Lazily yields drill layer pairs by index, skipping backdrill pairs; the count is re-read
        /// on every loop test.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_DrillLayerPair> GetDrillLayerPairs(this RT_PCB.IPCB_Board pcbBoard)
        {
            for (int i = 0; i < pcbBoard.GetState_DrillLayerPairsCount(); i++)
            {
                var drillLayerPair = pcbBoard.GetState_LayerPair(i);

                // Drilled holes and drill guides that are associated with the backdrill primitives must not be duplicated
                if (drillLayerPair.GetState_IsBackdrill())
                {
                    continue;
                }

                yield return drillLayerPair;
            }
        }

        /// <summary>
        /// Lazily yields the master stack's impedance profiles by index; the stack is expected to
        /// implement IPCB_MasterLayerStack2.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_ImpedanceProfile> GetImpedanceProfiles(this RT_PCB.IPCB_Board pcbBoard)
        {
            var pcbMasterStack = pcbBoard.GetState_MasterStack() as RT_PCB.IPCB_MasterLayerStack2;

            for (int i = 0; i < pcbMasterStack.GetImpedanceProfileCount(); i++)
            {
                yield return pcbMasterStack.GetImpedanceProfileByIndex(i);
            }
        }

        /// <summary>
        /// Looks up an impedance profile by id in the master stack and returns whatever the stack
        /// gives back.
        /// </summary>
        public static RT_PCB.IPCB_ImpedanceProfile GetImpedanceProfileById(this RT_PCB.IPCB_Board pcbBoard, string impedanceProfileId)
        {
            var pcbMasterStack = pcbBoard.GetState_MasterStack() as RT_PCB.IPCB_MasterLayerStack2;
            return pcbMasterStack.GetImpedanceProfileById(impedanceProfileId);
        }

        /// <summary>
        /// A primitive counts as a backdrill only when it is a via whose backdrill flag is set;
        /// every other object kind gives false. Both board enumerators use this to drop backdrill
        /// vias.
        /// </summary>
        private static bool IsBackdrill(this RT_PCB.IPCB_Primitive pcbPrim)
        {
            if (pcbPrim.GetState_ObjectID() != RT_PCB.TObjectId.eViaObject)
            {
                return false;
            }

            return (pcbPrim as RT_PCB.IPCB_Via).GetState_IsBackdrill();
        }

        /// <summary>
        /// Lazily yields board primitives filtered by object kinds, an optional layer set and an
        /// optional callback; backdrill vias are always dropped. An empty objectIds array switches
        /// the iterator to filter-all. The board iterator is created when enumeration starts and
        /// destroyed in finally, so enumeration must finish or be disposed to release it. The board
        /// outline is yielded last, and only when eBoardOutlineObject is listed explicitly.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_Primitive> GetBoardObjects(this RT_PCB.IPCB_Board pcbBoard, RT_PCB.IPCB_LayerSet layerSet, Predicate<RT_PCB.IPCB_Primitive> acceptPrimCallback, params RT_PCB.TObjectId[] objectIds)
        {
            var boardIterator = pcbBoard.BoardIterator_Create();

            try
            {
                if (objectIds.Count() == 0)
                {
                    boardIterator.SetState_FilterAll();
                }
                else
                {
                    boardIterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(objectIds));
                }

                if (layerSet != null)
                {
                    boardIterator.AddFilter_IPCB_LayerSet(layerSet);
                }

                // The iterator is walked with FirstPCBObject and NextPCBObject until a null comes
                // back.
                var pcbPrim = boardIterator.FirstPCBObject() as RT_PCB.IPCB_Primitive;
                while (pcbPrim != null)
                {
                    // Ignore all backdrills (detached via and guides)
                    if (!IsBackdrill(pcbPrim))
                    {
                        if (acceptPrimCallback == null || acceptPrimCallback(pcbPrim))
                        {
                            yield return pcbPrim;
                        }
                    }

                    pcbPrim = boardIterator.NextPCBObject() as RT_PCB.IPCB_Primitive;
                }
            }
            finally
            {
                pcbBoard.BoardIterator_Destroy(ref boardIterator);
            }

            // Board outline is handled separately
            if (objectIds.Contains(RT_PCB.TObjectId.eBoardOutlineObject))
            {
                if (acceptPrimCallback == null || acceptPrimCallback(pcbBoard.GetState_BoardOutline()))
                {
                    yield return pcbBoard.GetState_BoardOutline();
                }
            }
        }

        /// <summary>
        /// Like GetBoardObjects but matches kinds by viewable object id and also covers objects
        /// outside the board iterator: union manager items, the board outline and XSignal pin
        /// pairs, yielded in that order after iterator objects. Every source passes through
        /// acceptFunc, so kind, backdrill and callback filtering are identical for all of them; an
        /// empty objectIds accepts every kind.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_Primitive> GetBoardObjects2(this RT_PCB.IPCB_Board pcbBoard, RT_PCB.IPCB_LayerSet layerSet, System.Predicate<RT_PCB.IPCB_Primitive> acceptPrimCallback, params RT_PCB.TViewableObjectID[] objectIds)
        {
            // The kind test runs first, then the backdrill check, then the caller's callback; e.g.
            // with objectIds holding only the track id, a via is rejected before the backdrill
            // check.
            Func<RT_PCB.IPCB_Primitive, bool> acceptFunc = (pcbPrim) =>
            {
                if (objectIds.Length == 0 || objectIds.Contains(pcbPrim.GetState_ViewableObjectID()))
                {
                    // Ignore all backdrills (detached via and guides)
                    if (IsBackdrill(pcbPrim))
                    {
                        return false;
                    }

                    return acceptPrimCallback == null || acceptPrimCallback(pcbPrim);
                }
                return false;
            };

            // Only the layer set narrows the iterator itself; kinds are filtered afterwards in
            // acceptFunc.
            var boardIterator = pcbBoard.BoardIterator_Create();

            try
            {
                if (layerSet != null)
                {
                    boardIterator.AddFilter_IPCB_LayerSet(layerSet);
                }

                var pcbPrim = boardIterator.FirstPCBObject() as RT_PCB.IPCB_Primitive;
                while (pcbPrim != null)
                {
                    if (acceptFunc(pcbPrim))
                    {
                        yield return pcbPrim;
                    }

                    pcbPrim = boardIterator.NextPCBObject() as RT_PCB.IPCB_Primitive;
                }
            }
            finally
            {
                pcbBoard.BoardIterator_Destroy(ref boardIterator);
            }

            // Union manager items are reached through IPCB_Board2, which the board is expected to
            // implement.
            var pcbBoard2 = pcbBoard as PCBInterfaces.IPCB_Board2;

            // DM_PcbUnions like BGA is handled separately
            for (int i = 0; i < pcbBoard2.UnionManager_ItemsCount(); ++i)
            {
                var pcbPrim = pcbBoard2.UnionManager_GetItem(i);
                if (acceptFunc(pcbPrim))
                {
                    yield return pcbPrim;
                }
            }

            // Board outline is handled separately
            {
                // A board may have no outline, so null is checked before filtering.
                var pcbPrim  = pcbBoard.GetState_BoardOutline();
                if (pcbPrim != null && acceptFunc(pcbPrim))
                {
                    yield return pcbPrim;
                }
            }

            // XSignals are handled separately
            var pinPairsManager = pcbBoard.GetState_PinPairsManager();

            {
                for (int i = 0; i < pinPairsManager.GetState_PinPairsCount(); i++)
                {
                    // Pin pairs are taken as primitives so they go through the same acceptFunc as
                    // every other source.
                    var pcbPrim = pinPairsManager.GetState_PinPairs(i) as RT_PCB.IPCB_Primitive;
                    if (acceptFunc(pcbPrim))
                    {
                        yield return pcbPrim;
                    }
                }
            }
        }

        /// <summary>
        /// Lazily yields library primitives of the given kinds (all kinds when objectIds is empty)
        /// that pass the callback. Each accepted group is followed straight away by its own members
        /// from GetGroupObjects with the same callback and kinds, while members of a rejected group
        /// are not visited. The library iterator is destroyed in finally.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_Primitive> GetLibraryObjects(this RT_PCB.IPCB_Library pcbLibrary, Predicate<RT_PCB.IPCB_Primitive> acceptPrimCallback, params RT_PCB.TObjectId[] objectIds)
        {
            var libraryIterator = pcbLibrary.LibraryIterator_Create();

            try
            {
                if (objectIds.Count() == 0)
                {
                    libraryIterator.SetState_FilterAll();
                }
                else
                {
                    libraryIterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(objectIds));
                }

                var pcbPrim = libraryIterator.FirstPCBObject() as RT_PCB.IPCB_Primitive;
                while (pcbPrim != null)
                {
                    if (acceptPrimCallback == null || acceptPrimCallback(pcbPrim))
                    {
                        yield return pcbPrim;

                        if (pcbPrim is RT_PCB.IPCB_Group pcbGroup)
                        {
                            foreach (var pcbGroupObj in GetGroupObjects(pcbGroup, acceptPrimCallback, objectIds))
                            {
                                yield return pcbGroupObj;
                            }
                        }
                    }

                    pcbPrim = libraryIterator.NextPCBObject() as RT_PCB.IPCB_Primitive;
                }
            }
            finally
            {
                pcbLibrary.LibraryIterator_Destroy(ref libraryIterator);
            }
        }

        /// <summary>
        /// Lazily yields a group's members, filtered by kind and callback in the same way as the
        /// board and library enumerators, and destroys the group iterator in finally. Called with
        /// no filters it yields every member.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_Primitive> GetGroupObjects(this RT_PCB.IPCB_Group pcbGroup, Predicate<RT_PCB.IPCB_Primitive> acceptPrimitiveFunc = null, params RT_PCB.TObjectId[] objectIds)
        {
            var groupIterator = pcbGroup.GroupIterator_Create();

            try
            {
                if (objectIds.Count() == 0)
                {
                    groupIterator.SetState_FilterAll();
                }
                else
                {
                    groupIterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(objectIds));
                }

                var pcbPrim = groupIterator.FirstPCBObject() as RT_PCB.IPCB_Primitive;
                while (pcbPrim != null)
                {
                    if (acceptPrimitiveFunc == null || acceptPrimitiveFunc(pcbPrim))
                    {
                        yield return pcbPrim;
                    }

                    pcbPrim = groupIterator.NextPCBObject() as RT_PCB.IPCB_Primitive;
                }
            }
            finally
            {
                pcbGroup.GroupIterator_Destroy(ref groupIterator);
            }
        }

        /// <summary>
        /// Removes every member of the group, or those the callback accepts, from the group's
        /// board; a group not attached to a board is left untouched. Members are collected with
        /// ToList first, so the group iterator is destroyed before any removal.
        /// </summary>
        public static void ClearGroup(this RT_PCB.IPCB_Group pcbGroup, Predicate<RT_PCB.IPCB_Primitive> acceptPrimitiveFunc = null)
        {
            var pcbBoard = pcbGroup.GetState_Board();
            if (pcbBoard == null)
            {
                return;
            }

            foreach (var pcbPrim in GetGroupObjects(pcbGroup, acceptPrimitiveFunc).ToList())
            {
                pcbBoard.RemovePCBObject(pcbPrim);
            }
        }

        /// <summary>
        /// Removes every board object the callback accepts, or all when it is null. ToList
        /// completes the enumeration, releasing the iterator, before removal starts; the board
        /// outline is not among them because no object kinds are passed.
        /// </summary>
        public static void ClearBoard(this RT_PCB.IPCB_Board pcbBoard, Predicate<RT_PCB.IPCB_Primitive> acceptPrimitiveFunc = null)
        {
            foreach (var pcbPrim in GetBoardObjects(pcbBoard, null, acceptPrimitiveFunc).ToList())
            {
                pcbBoard.RemovePCBObject(pcbPrim);
            }
        }

        /// <summary>
        /// Returns the smart union that contains the primitive, or null. A union index of 0 means
        /// no union, and smart unions themselves are excluded, so a smart union nested in another
        /// gives null. Otherwise the board's union manager resolves the index, and a board without
        /// that interface also gives null.
        /// </summary>
        public static RT_PCB.IPCB_SmartUnionObject GetParentSmartUnion(this RT_PCB.IPCB_Primitive pcbPrim)
        {
            // Smart union childs have a non empty union index (recursive)
            if (pcbPrim.GetState_UnionIndex() == 0 || pcbPrim is RT_PCB.IPCB_SmartUnionObject)
            {
                return null;
            }

            var parentManager = pcbPrim.GetState_Board() as RT_PCB.IPCB_BoardUnionManager;
            return parentManager?.GetSmartUnionByIndex(pcbPrim.GetState_UnionIndex());
        }

        /// <summary>
        /// Boolean form of GetParentSmartUnion: true only when the primitive's union index resolves
        /// to a smart union on its board.
        /// </summary>
        public static bool IsSmartUnionChild(this RT_PCB.IPCB_Primitive pcbPrim)
        {
            // Smart union childs have a non empty union index (recursive)
            if (pcbPrim.GetState_UnionIndex() == 0 || pcbPrim is RT_PCB.IPCB_SmartUnionObject)
            {
                return false;
            }

            var parentManager = pcbPrim.GetState_Board() as RT_PCB.IPCB_BoardUnionManager;
            return parentManager?.GetSmartUnionByIndex(pcbPrim.GetState_UnionIndex()) != null;
        }

        /// <summary>
        /// True when the union index is non-zero and the board's union manager returns unions for
        /// that index, smart or not.
        /// </summary>
        public static bool IsInsideUnion(this RT_PCB.IPCB_Primitive pcbPrim)
        {
            if (pcbPrim.GetState_UnionIndex() == 0)
            {
                return false;
            }

            var parentManager = pcbPrim.GetState_Board() as RT_PCB.IPCB_BoardUnionManager;
            return parentManager?.GetState_UnionsByUnionIndex(pcbPrim.GetState_UnionIndex()) != null;
        }

        /// <summary>
        /// Returns the union index only for a primitive directly in a plain union, otherwise 0.
        /// Example: a free track with index 7 that resolves to no smart union gives 7; the same
        /// track inside a component, a smart union object itself, or a smart union child gives 0.
        /// The union manager lookup in IsSmartUnionChild runs last.
        /// </summary>
        public static int GetSimpleUnionIndex(this RT_PCB.IPCB_Primitive pcbPrim)
        {
            if (pcbPrim.GetState_UnionIndex() == 0)
            {
                return 0;
            }

            // Ignore components
            if (pcbPrim.GetParent() != null)
            {
                return 0;
            }

            // Ignore smart unions
            if (pcbPrim is RT_PCB.IPCB_SmartUnionObject)
            {
                return 0;
            }

            // Ignore smart union children
            if (IsSmartUnionChild(pcbPrim))
            {
                return 0;
            }

            return pcbPrim.GetState_UnionIndex();
        }

        /// <summary>
        /// Adds the primitive only when it is not already on this board; a primitive on another
        /// board, or on none, is added.
        /// </summary>
        public static void AddPCBObjectIfNotAdded(this RT_PCB.IPCB_Board pcbBoard, RT_PCB.IPCB_Primitive prim)
        {
            if (prim.GetState_InBoard() && prim.GetState_Board() == pcbBoard)
            {
                return;
            }
            pcbBoard.AddPCBObject(prim);
        }

        /// <summary>
        /// Lazily yields every XSignal pin pair of the board, without the filtering
        /// GetBoardObjects2 applies.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_PinPair> GetXSignals(this RT_PCB.IPCB_Board pcbBoard)
        {
            var manager = pcbBoard.GetState_PinPairsManager();
            for (int i = 0, count = manager.GetState_PinPairsCount(); i < count; i++)
            {
                yield return manager.GetState_PinPairs(i);
            }
        }

        /// <summary>
        /// Also includes Rooms as simple unions
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_Union> GetSimpleUnions(this RT_PCB.IPCB_Board pcbBoard)
        {
            // All unions come from the union manager, which throws for a board without
            // IPCB_BoardUnionManager2; only those typed as simple unions are yielded.
            var unionList = pcbBoard.GetUnionManager().GetAllUnions();
            for (int i = 0, count = unionList.GetCount(); i < count; i++)
            {
                if (unionList.Get(i).GetState_Type() == RT_PCB.TUnionTypeID.eUnionTypeID_SimpleUnion)
                {
                    yield return unionList.Get(i);
                }
            }
        }

        /// <summary>
        /// Yields groups of primitives connected in the board's current connectivity graph.
        /// Single-object groups are skipped, and with ignoreNoPadsConnections (the default) groups
        /// holding no pad are skipped too, e.g. a track joined only to a via. A board without
        /// IPCB_BoardEx3 or without a current graph throws ArgumentNullException, raised at first
        /// enumeration because the method is an iterator.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_PrimitiveList> GetConnectedObjects(this RT_PCB.IPCB_Board pcbBoard, bool ignoreNoPadsConnections = true)
        {
            // Get the connectivity graph
            var connectivityGraph = (pcbBoard as RT_PCB.IPCB_BoardEx3)?.GetCurrentConnectivityGraph();
            if (connectivityGraph == null)
            {
                throw new ArgumentNullException("Connectivity graph not available");
            }

            var connectedPrims = connectivityGraph.GetConnectedPrimitives();

            // Each group represents a set of connected objects
            for (int i = 0, groupCount = connectedPrims.GetCount(); i < groupCount; i++)
            {
                var prims = connectedPrims.Get(i);

                // Ignore single objects
                if (prims.GetCount() <= 1)
                {
                    continue;
                }

                if (ignoreNoPadsConnections)
                {
                    // Ignore groups without pads
                    if (!prims.EnumeratePrimitives().Any(p => p.GetState_ObjectID() == RT_PCB.TObjectId.ePadObject))
                    {
                        continue;
                    }
                }

                yield return prims;
            }
        }

        /// <summary>
        /// Yields a path for every unordered pair of component pads on the net, computed by the
        /// graph's GetSimplestPath; pads outside components are ignored. With n pads there are
        /// n*(n-1)/2 results, e.g. 4 pads give 6 paths, each yielded as GetSimplestPath returns it.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_PrimitiveList> GetPinToPinConnections(this RT_PCB.IPCB_Net pcbNet, RT_PCB.IPCB_ConnectivityGraph connectivityGraph)
        {
            var pinList = new List<RT_PCB.IPCB_Pad>();
            foreach(var prim in pcbNet.GetGroupObjects(null, RT_PCB.TObjectId.ePadObject))
            {
                // GetGroupObjects was restricted to pad objects, so the cast is expected to
                // succeed.
                var pad = prim as RT_PCB.IPCB_Pad;

                if(!pad.GetState_InComponent())
                {
                    continue;
                }

                pinList.Add(pad);
            }

            for(int i = 0;i < pinList.Count;i++)
            {
                for (int j = i + 1;j < pinList.Count;j++)
                {
                    yield return connectivityGraph.GetSimplestPath(pinList[i], pinList[j]);
                }
            }
        }

        /// <summary>
        /// Builds pin-to-pin paths for the whole board. Logical component nets are collected first;
        /// then, for every pin pad alias of each component net, its designator is added to each
        /// logical net whose name matches. Finally each net's paths are computed against the
        /// board's current connectivity graph and yielded.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_PrimitiveList> GetPinToPinConnections(this RT_PCB.IPCB_Board pcbBoard)
        {
            var pcbConnectivityGraph = (pcbBoard as RT_PCB.IPCB_BoardEx3)?.GetCurrentConnectivityGraph();

            var nets = new List<RT_PCB.IPCB_Net>();
            for(int i = 0;i < pcbBoard.GetState_LogicalComponentNetCount();i++)
            {
                nets.Add(pcbBoard.GetState_LogicalComponentNet(i));
            }

            for(int i = 0;i < pcbBoard.GetState_ComponentNetCount();i++)
            {
                var pcbComponentNet = pcbBoard.GetState_ComponentNet(i);

                foreach(var pcbComponentPinAlias in pcbComponentNet.Primitives)
                {
                    if (pcbComponentPinAlias.IsPinPad() == false)
                    {
                        continue;
                    }

                    // A component net may match several logical nets by name, and the pad
                    // designator is added to every one of them.
                    foreach(var pcbNet in nets.Where(x => x.IsName(pcbComponentNet.Name)))
                    {
                        pcbNet.AddPadToList(pcbComponentPinAlias.Designator);
                    }
                }
            }

            foreach(var pcbNet in nets)
            {
                // ToList computes all paths of one net before any of them is yielded.
                foreach (var connection in pcbNet.GetPinToPinConnections(pcbConnectivityGraph).ToList())
                {
                    yield return connection;
                }
            }
        }

        /// <summary>
        /// Exposes a host primitive list as a lazy sequence, reading its count once.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_Primitive> EnumeratePrimitives(this RT_PCB.IPCB_PrimitiveList pcbPrimitiveList)
        {
            for (int i = 0, primCount = pcbPrimitiveList.GetCount(); i < primCount; i++)
            {
                yield return pcbPrimitiveList.Get(i);
            }
        }

        /// <summary>
        /// Derives WideConnection objects per signal net. Nets whose names contain "GND" in any
        /// case, e.g. "AGND" or "gnd_3", are skipped when skipGroundNet is set. Each pin-to-pin
        /// path holding exactly two component pads becomes a connection from the first to the last
        /// pad. With includePolygons, every component pad on a path is also tested against the
        /// net's polygons, and each intersection adds a single-pad connection. Results are gathered
        /// per net and yielded after that net is done.
        /// </summary>
        public static IEnumerable<WideConnection> GetWideConnections(this RT_PCB.IPCB_Board pcbBoard, bool skipGroundNet = true, bool includePolygons = false)
        {
            var polygonsByNets = new Dictionary<RT_PCB.IPCB_Net, List<RT_PCB.IPCB_Polygon>>();

            // Polygons are grouped by net once up front, so the pad tests below only look at
            // polygons of the same net; polygons without a net are left out.
            if (includePolygons)
            {
                foreach (var pcbPolygonObj in pcbBoard.GetBoardObjects2(null, p => p.GetState_ObjectID() == RT_PCB.TObjectId.ePolyObject))
                {
                    var pcbPolygon = pcbPolygonObj as RT_PCB.IPCB_Polygon;

                    var pcbNet = pcbPolygon.GetState_Net();

                    if (pcbNet == null)
                    {
                        continue;
                    }

                    if (!polygonsByNets.TryGetValue(pcbNet, out var polygons))
                    {
                        var newPolygons = new List<RT_PCB.IPCB_Polygon>();
                        newPolygons.Add(pcbPolygon);
                        polygonsByNets[pcbNet] = newPolygons;
                    }
                    else
                    {
                        polygons.Add(pcbPolygon);
                    }
                }
            }

            // Track only electrical objects
            foreach (var pcbNet in pcbBoard.GetState_CurrentSignalLayerSet().NetIterator().AsList())
            {
                if (skipGroundNet && pcbNet.GetState_Name().Contains("GND", StringComparison.InvariantCultureIgnoreCase))
                {
                    continue;
                }

                var result = new List<WideConnection>();

                // The connectivity graph is taken from the net's own board through IPCB_BoardEx3.
                var pinConnections = pcbNet.GetPinToPinConnections((pcbNet.GetState_Board() as RT_PCB.IPCB_BoardEx3)?.GetCurrentConnectivityGraph()).ToList();

                foreach (var c in pinConnections)
                    {
                        var pins = new List<RT_PCB.IPCB_Pad>();

                        var objs = c.EnumeratePrimitives().ToList();

                        foreach (var p in objs)
                        {
                            // Only pads inside components count as pins; free pads and other
                            // primitives on the path stay in objs but are never endpoints.
                            if (p.GetState_ObjectID() == RT_PCB.TObjectId.ePadObject && p.GetState_InComponent())
                            {
                                pins.Add((RT_PCB.IPCB_Pad)p);
                            }
                        }

                        // Paths with one pad or more than two pads produce no pin-to-pin
                        // connection, but their pads can still produce polygon connections below.
                        if (pins.Count == 2)
                        {
                            var from = pins.First();
                            var to = pins.Last();

                            var wideConnection = new WideConnection(pcbBoard);
                            wideConnection.Pins.Add(from);
                            wideConnection.Pins.Add(to);
                            wideConnection.Primitives.AddRange(objs);
                            wideConnection.NetName = pcbNet.GetState_Name();
                            // The net handle is "<board file>\<net name>" and the connection
                            // handle "<pad> -> <pad>" built with GetFullName, e.g. "U1-3 -> R5-1".
                            wideConnection.NetHandle = $"{pcbBoard.GetState_FileName()}\\{wideConnection.NetName}";
                            wideConnection.Handle = $"{from.GetFullName()} -> {to.GetFullName()}";
                            result.Add(wideConnection);
                        }

                        if (polygonsByNets.TryGetValue(pcbNet, out var polygons))
                        {
                            for (int i = 0; i < pins.Count; ++i)
                            {
                                var pad = pins[i];

                                foreach (var poly  in polygons)
                                {
                                    // The pad's shape polygons, obtained with the arguments shown,
                                    // are intersected with the polygon's region; any intersection
                                    // point counts as a contact.
                                    var intersections = pad.GetState_Polygons(0xFF, RT_PCB.TViewInSetFlag.eViewsInSetFlag_All).GetAllRegionIntersectionPoints(poly);

                                    // IPCB_Pad<->IPCB_Polygon connection
                                    if (intersections.GetState_Count() > 0)
                                    {
                                        System.Drawing.Point[] points = intersections.AsPointArray();

                                        if (points.Length > 0)
                                        {

                                            var wideConnection = new WideConnection(pcbBoard);
                                            wideConnection.Pins.Add(pad);
                                            wideConnection.Primitives.Add(pad);
                                            wideConnection.NetName = pcbNet.GetState_Name();
                                            wideConnection.NetHandle = $"{pcbBoard.GetState_FileName()}\\{wideConnection.NetName}";
                                            // The handle joins board file, net name and the
                                            // polygon's unique id, so every pad touching the same
                                            // polygon gets the same handle.
                                            wideConnection.Handle = $"{pcbBoard.GetState_FileName()}\\{wideConnection.NetName}\\\\{wideConnection.NetName}.{poly.GetState_UniqueId()}";
                                            result.Add(wideConnection);
                                        }
                                    }
                                }
                            }
                        }
                    }

                foreach (var connection in result)
                {
                    yield return connection;
                }
            }
        }

        /// <summary>
        /// Merges connections of the second set using the first set as reference, and returns the
        /// second set afterwards. Reference connections need at least one pin and three
        /// terminators; second-set connections need at least one pin. Both lists are sorted by
        /// terminator count, largest first. For each reference, second-set connections with fewer
        /// terminators that share two pins, or one pin plus more than one terminator, are merged
        /// into the first such candidate, the rest are dropped, and the survivor takes the
        /// reference's name, handle, net name and net handle.
        /// </summary>
        public static IEnumerable<WideConnection> MergeConnections(IEnumerable<WideConnection> connections1, IEnumerable<WideConnection> connections2)
        {
            var list1 = connections1.Where(c => c.Pins.Count >= 1 && c.Terminators.Count >= 3).Select(c => new ConnectionHolder(c)).ToList();
            var list2 = connections2.Where(c => c.Pins.Count >= 1).Select(c => new ConnectionHolder(c)).ToList();

            // Sort by most terminators
            list1.Sort((c1, c2) => c2.Terminators.Count.CompareTo(c1.Terminators.Count));
            list2.Sort((c1, c2) => c2.Terminators.Count.CompareTo(c1.Terminators.Count));

            foreach (var conn1 in list1)
            {
                var connsToMerge = new List<ConnectionHolder>();

                // Filter candidates having less terminators
                foreach (var conn2 in list2.Where(c => c.Terminators.Count < conn1.Terminators.Count).ToList())
                {
                    // Find two connections with a same pair of pins
                    var matchingPins = conn1.Pins.Intersect(conn2.Pins).ToList();
                    // Example: reference pins {A, B, C}; a candidate with pins {A, B} matches on
                    // two pins, while a candidate with only pin C matches only if it also shares
                    // at least two terminators with the reference.
                    if (matchingPins.Count >= 2 ||
                        (matchingPins.Count == 1 && conn1.Terminators.Intersect(conn2.Terminators).Count() > 1))
                    {
                        connsToMerge.Add(conn2);
                    }
                }

                if (connsToMerge.Count >= 1)
                {
                    // Merge all such connections
                    var mergedConn = connsToMerge[0];
                    // Merging starts at index 1, so a single candidate is not merged with anything
                    // but is still renamed after the reference.
                    for (int i = 1; i < connsToMerge.Count; i++)
                    {
                        mergedConn.Connection.MergeWith(connsToMerge[i].Connection);
                        list2.Remove(connsToMerge[i]);
                    }

                    // Make the merged connection look like the first connection
                    mergedConn.Connection.Name = conn1.Connection.Name;
                    mergedConn.Connection.Handle = conn1.Connection.Handle;
                    mergedConn.Connection.NetName = conn1.Connection.NetName;
                    mergedConn.Connection.NetHandle = conn1.Connection.NetHandle;
                    // Update refreshes the holder's pin ids from the merged connection, so later
                    // reference connections compare against the combined pins.
                    mergedConn.Update();
                }
            }

            // Returns the merged connections plus second-set connections that never matched;
            // connections filtered out at the start for having no pins are not returned.
            return list2.Select(c => c.Connection);
        }

        /// <summary>
        /// Working record for MergeConnections: pairs a connection with its terminator set and the
        /// unique ids of its pins as strings, so pins from different connections compare by id in
        /// set operations.
        /// </summary>
        private class ConnectionHolder
        {
            public ConnectionHolder(WideConnection connection)
            {
                Connection = connection;
                Terminators = connection.Terminators;
                Pins = new HashSet<string>();
                Update();
            }

            public WideConnection Connection { get; }

            public HashSet<CGVertex> Terminators { get; }

            public HashSet<string> Pins { get; }

            public override string ToString()
            {
                return Connection.Name;
            }

            /// <summary>
            /// Rebuilds Pins from the connection's current pads; MergeConnections calls it after a
            /// merge changes them.
            /// </summary>
            public void Update()
            {
                Pins.Clear();
                CommonHelper.AddRange(Pins, Connection.Pins.Select(p => p.GetState_UniqueId()));
            }
        }

        /// <summary>
        /// Appends each primitive to the host list in sequence order.
        /// </summary>
        public static void AddPrimitives(this RT_PCB.IPCB_PrimitiveList pcbPrimitiveList, IEnumerable<RT_PCB.IPCB_Primitive> primitives)
        {
            foreach (var primitive in primitives)
            {
                pcbPrimitiveList.Add(primitive);
            }
        }

        /// <summary>
        /// Builds a new host primitive list through the global client and fills it from the
        /// sequence.
        /// </summary>
        public static RT_PCB.IPCB_PrimitiveList ToPcbPrimitiveList(this IEnumerable<RT_PCB.IPCB_Primitive> primitives)
        {
            var primitiveList = DXP.GlobalVars.Client.CreatePrimitiveList();
            primitiveList.AddPrimitives(primitives);
            return primitiveList;
        }

        /// <summary>
        /// Removes from the board each region returned by GetBoardCutoutRegions.
        /// </summary>
        public static void ClearBoardCutoutRegions(this RT_PCB.IPCB_Board pcbBoard)
        {
            foreach(var cutout in GetBoardCutoutRegions(pcbBoard))
                pcbBoard.RemovePCBObject(cutout);
        }

        /// <summary>
        /// Deletes split lines from the highest index down, so each deletion leaves the indices
        /// still to be visited unchanged.
        /// </summary>
        public static void ClearSplitLines(this RT_PCB.IPCB_BoardOutline pcbBoardOutline)
        {
            for (int i = pcbBoardOutline.GetState_SplitLineCount() - 1; i >= 0; i--)
                pcbBoardOutline.DeleteSplitLine(pcbBoardOutline.GetState_SplitLine(i));
        }

        /// <summary>
        /// Same backwards deletion for the outline's bending lines.
        /// </summary>
        public static void ClearBendingLines(this RT_PCB.IPCB_BoardOutline pcbBoardOutline)
        {
            for (int i = pcbBoardOutline.GetState_BendingLinesCount() - 1; i >= 0; i--)
                pcbBoardOutline.DeleteBendingLine(pcbBoardOutline.GetState_BendingLine(i));
        }

        /// <summary>
        /// Lazily yields the outline's split lines by index, re-reading the count on each pass.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_SplitBoardRegionLine> GetSplitLines(this RT_PCB.IPCB_BoardOutline pcbBoardOutline)
        {
            for (int i = 0; i < pcbBoardOutline.GetState_SplitLineCount(); i++)
                yield return pcbBoardOutline.GetState_SplitLine(i);
        }

        /// <summary>
        /// Bending lines are collected from the board regions of the outline's board rather than
        /// from the outline; an outline with no board, or a null region list, yields nothing, and
        /// within a region lines come in index order.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_BendingLine> GetBendingLines(this RT_PCB.IPCB_BoardOutline pcbBoardOutline)
        {
            var board = pcbBoardOutline.GetState_Board();
            var boardRegions = board == null ? null : GetBoardRegions(board);
            if (boardRegions == null)
            {
                yield break;
            }

            foreach (var boardRegion in boardRegions)
            {
                for (int i = 0; i < boardRegion.GetState_BendingLinesCount(); i++)
                    yield return boardRegion.GetBendingLines(i);
            }
        }

        /// <summary>
        /// Yields the smart union's primitives after asking it to recollect them from the board, so
        /// the list reflects the board at the start of enumeration; a null union yields nothing.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_Primitive> GetPrimitives(this RT_PCB.IPCB_SmartUnionObject pcbSmartUnion)
        {
            if (pcbSmartUnion == null)
            {
                yield break;
            }

            pcbSmartUnion.RecollectObjectsToUnionFromBoard();

            for (int i = 0, count = pcbSmartUnion.GetState_PrimitivesCount(); i < count; i++)
            {
                yield return pcbSmartUnion.GetState_Primitive(i);
            }
        }

        /// <summary>
        /// Lazily yields a profile's trace impedance entries by index.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_TraceImpedance> GetTraceImpedances(this RT_PCB.IPCB_ImpedanceProfile pcbImpedanceProfile)
        {
            for (int i = 0; i < pcbImpedanceProfile.GetTraceImpedanceCount(); i++)
            {
                yield return pcbImpedanceProfile.GetTraceImpedanceByIndex(i);
            }
        }

        // Drill table API

        public static RT_PCB.TShape ToShapeKind(this RT_PCB.TExtendedHoleType holeType)
        {
            // Maps hole types to shapes: round gives circle, square and slot give rectangular, and
            // any other type gives no shape.
            switch (holeType)
            {
                case RT_PCB.TExtendedHoleType.eRoundHole:
                    return RT_PCB.TShape.eCircleShape;
                case RT_PCB.TExtendedHoleType.eSquareHole:
                case RT_PCB.TExtendedHoleType.eSlotHole:
                    return RT_PCB.TShape.eRectangular;
            }

            return RT_PCB.TShape.eNoShape;
        }

        // Layer Stack API

        public static string GetMaterialName(this RT_PCB.IPCB_LayerObject pcbLayer)
        {
            // Derives a material name from the layer's V7 id: paste mask layers give "solder";
            // dielectric layers give their own material name or, when it is empty, "SolderMask"
            // for solder mask layers and "FR4_epoxy" for others; electrical layers give "copper";
            // anything else gives null. The tests run in that order.
            string materialName = null;

            var v7_layer = new PCB.V7_Layer(pcbLayer.V7_LayerID());
            if (v7_layer.IsPasteMaskLayer())
            {
                materialName = "solder";
            }
            else if (v7_layer.IsDielectricLayer())
            {
                var dielectricLayer = pcbLayer as RT_PCB.IPCB_DielectricLayer;
                var dielectricMaterialName = dielectricLayer?.GetState_DielectricMaterial();
                if (!string.IsNullOrEmpty(dielectricMaterialName))
                {
                    materialName = dielectricMaterialName;
                }
                else
                {
                    materialName = v7_layer.IsSolderMaskLayer() ? "SolderMask" : "FR4_epoxy";
                }
            }
            else if (v7_layer.IsElectricalLayer())
            {
                materialName = "copper";
            }

            return materialName;
        }

        /// <summary>
        /// Integer layer-id predicates reject ids of 0 or below up front, then read the value as a
        /// V7 layer ID; "electrical" here also includes the multi-layer.
        /// </summary>
        public static bool IsElectricalLayer(this int layerId)
        {
            if (layerId <= 0)
            {
                return false;
            }

            var v7_layer = new PCB.V7_Layer() { ID = (uint)layerId };
            return v7_layer.IsElectricalLayer() || v7_layer.IsMultiLayer();
        }

        /// <summary>
        /// True for overlay layers; ids of 0 or below give false.
        /// </summary>
        public static bool IsSilkScreenLayer(this int layerId)
        {
            if (layerId <= 0)
            {
                return false;
            }

            return new PCB.V7_Layer() { ID = (uint)layerId }.IsOverlayLayer();
        }

        /// <summary>
        /// True for mechanical layers; ids of 0 or below give false.
        /// </summary>
        public static bool IsMechanicalLayer(this int layerId)
        {
            if (layerId <= 0)
            {
                return false;
            }

            return new PCB.V7_Layer() { ID = (uint)layerId }.IsMechanicalLayer();
        }

        /// <summary>
        /// True for solder mask layers; ids of 0 or below give false.
        /// </summary>
        public static bool IsSolderMaskLayer(this int layerId)
        {
            if (layerId <= 0)
            {
                return false;
            }

            return new PCB.V7_Layer() { ID = (uint)layerId }.IsSolderMaskLayer();
        }

        /// <summary>
        /// True for paste mask layers; ids of 0 or below give false.
        /// </summary>
        public static bool IsPasteMaskLayer(this int layerId)
        {
            if (layerId <= 0)
            {
                return false;
            }

            return new PCB.V7_Layer() { ID = (uint)layerId }.IsPasteMaskLayer();
        }

        /// <summary>
        /// Long name of a V6 layer, taken from its V7 equivalent.
        /// </summary>
        public static string ToStringLong(this RT_PCB.TV6_Layer layer)
        {
            return ToStringLong(new PCB.V7_Layer(layer).Data);
        }

        /// <summary>
        /// Short name of a V6 layer, taken from its V7 equivalent.
        /// </summary>
        public static string ToStringShort(this RT_PCB.TV6_Layer layer)
        {
            return ToStringShort(new PCB.V7_Layer(layer).Data);
        }

        /// <summary>
        /// Long name is the V7_Layer's own ToString.
        /// </summary>
        public static string ToStringLong(this Basic.TV7_Layer layer)
        {
            return new PCB.V7_Layer(layer).ToString();
        }

        /// <summary>
        /// Short name built by V7_Layer.LayerToString with LayerPartitionToDisplayString for the
        /// partition and the layer's own constant formatter; Trim strips whitespace left at either
        /// end, such as the space in "Mid-Layer ".
        /// </summary>
        public static string ToStringShort(this Basic.TV7_Layer layer)
        {
            var v7_layer = new PCB.V7_Layer(layer);
            return PCB.V7_Layer.LayerToString(v7_layer, LayerPartitionToDisplayString, v7_layer.LayerConstantToString).Trim();
        }

        // Supplement of PCB.V7_Layer.PartitionToString
        public static string LayerPartitionToDisplayString(RT_PCB.TLayerPartition l)
        {
            // Maps each layer partition to its display text; some names ("Mid-Layer ", "Mechanical
            // ", "Dielectric ", the coverlay names) end with a space. Any partition not listed
            // throws, so an unlisted partition makes ToStringShort throw for its layers.
            switch (l)
            {
                case RT_PCB.TLayerPartition.eV7_NoLayer:
                    return "NoLayer";
                case RT_PCB.TLayerPartition.eV7_TopLayer:
                    return "Top Layer";
                case RT_PCB.TLayerPartition.eMidLayers:
                    return "Mid-Layer ";
                case RT_PCB.TLayerPartition.eV7_BottomLayer:
                    return "Bottom Layer";
                case RT_PCB.TLayerPartition.eV7_TopOverlay:
                    return "Top Overlay";
                case RT_PCB.TLayerPartition.eV7_BottomOverlay:
                    return "Bottom Overlay";
                case RT_PCB.TLayerPartition.eV7_TopPaste:
                    return "Top Paste";
                case RT_PCB.TLayerPartition.eV7_BottomPaste:
                    return "Bottom Paste";
                case RT_PCB.TLayerPartition.eV7_TopSolder:
                    return "Top Solder";
                case RT_PCB.TLayerPartition.eV7_BottomSolder:
                    return "Bottom Solder";
                case RT_PCB.TLayerPartition.eInternalPlaneLayers:
                    return "Internal Plane";
                case RT_PCB.TLayerPartition.eV7_DrillGuide:
                    return "Drill Guide";
                case RT_PCB.TLayerPartition.eV7_KeepOutLayer:
                    return "Keep-Out Layer";
                case RT_PCB.TLayerPartition.eMechanicalLayers:
                    return "Mechanical ";
                case RT_PCB.TLayerPartition.eV7_DrillDrawing:
                    return "Drill Drawing";
                case RT_PCB.TLayerPartition.eV7_MultiLayer:
                    return "Multi-Layer";
                case RT_PCB.TLayerPartition.eV7_ConnectLayer:
                    return "Connections";
                case RT_PCB.TLayerPartition.eV7_BackGroundLayer:
                    return "Background";
                case RT_PCB.TLayerPartition.eV7_DRCErrorLayer:
                    return "DRC Error Markers";
                case RT_PCB.TLayerPartition.eV7_DRCDetailLayer:
                    return "DRC Detail Markers";
                case RT_PCB.TLayerPartition.eV7_HighlightLayer:
                    return "Selections";
                case RT_PCB.TLayerPartition.eV7_GridColor1:
                    return "Visible Grid 1";
                case RT_PCB.TLayerPartition.eV7_GridColor10:
                    return "Visible Grid 2";
                case RT_PCB.TLayerPartition.eV7_PadHoleLayer:
                    return "Pad Holes";
                case RT_PCB.TLayerPartition.eV7_ViaHoleLayer:
                    return "Via Holes";
                case RT_PCB.TLayerPartition.eV7_TopPadMasterPlot:
                    return "Top Pad Master";
                case RT_PCB.TLayerPartition.eV7_BottomPadMasterPlot:
                    return "Bottom Pad Master";
                case RT_PCB.TLayerPartition.eMidDielectricLayers:
                    return "Dielectric ";
                case RT_PCB.TLayerPartition.eTopCoverlayOutlineLayers:
                    return "Top Coverlay ";
                case RT_PCB.TLayerPartition.eBottomCoverlayOutlineLayers:
                    return "Bottom Coverlay ";
                default:
                    throw new Exception($"Unknown layer partition {l}");
            }
        }

        /// <summary>
        /// Each Iterate*Layers method calls the callback once per entry of a V6 layer array, in
        /// array order, after converting the entry to V7.
        /// </summary>
        public static void IterateSignalLayers(Action<Basic.TV7_Layer> layerCallback)
        {
            foreach (var v6Layer in RT_PCB.Consts.V6_SignalLayers)
            {
                layerCallback(v6Layer.ToV7_Layer());
            }
        }

        public static void IteratePlaneLayers(Action<Basic.TV7_Layer> layerCallback)
        {
            foreach (var v6Layer in RT_PCB.Consts.V6_InternalPlanes)
            {
                layerCallback(v6Layer.ToV7_Layer());
            }
        }

        public static void IterateMechanicalLayers(Action<Basic.TV7_Layer> layerCallback)
        {
            foreach (var v6Layer in RT_PCB.Consts.V6_MechanicalLayers)
            {
                layerCallback(v6Layer.ToV7_Layer());
            }
        }

        public static void IterateOverlayLayers(Action<Basic.TV7_Layer> layerCallback)
        {
            foreach (var v6Layer in RT_PCB.Consts.V6_OverlayLayers)
            {
                layerCallback(v6Layer.ToV7_Layer());
            }
        }

        public static void IterateSolderMaskLayers(Action<Basic.TV7_Layer> layerCallback)
        {
            foreach (var v6Layer in RT_PCB.Consts.V6_SolderMaskLayers)
            {
                layerCallback(v6Layer.ToV7_Layer());
            }
        }

        /// <summary>
        /// V6 layers reported by IterateNonEditableLayers.
        /// </summary>
        private static readonly RT_PCB.TV6_Layer[] V6NonEditableLayers = new[]
        {
            RT_PCB.TV6_Layer.eV6_DrillDrawing,
            RT_PCB.TV6_Layer.eV6_ConnectLayer,
            RT_PCB.TV6_Layer.eV6_BackGroundLayer,
            RT_PCB.TV6_Layer.eV6_DRCErrorLayer,
            RT_PCB.TV6_Layer.eV6_HighlightLayer,
            RT_PCB.TV6_Layer.eV6_GridColor1,
            RT_PCB.TV6_Layer.eV6_GridColor10,
            RT_PCB.TV6_Layer.eV6_PadHoleLayer,
            RT_PCB.TV6_Layer.eV6_ViaHoleLayer
        };

        /// <summary>
        /// Top and bottom paste layers reported by IteratePasteLayers.
        /// </summary>
        private static readonly RT_PCB.TV6_Layer[] V6PasteLayers = new[]
        {
            RT_PCB.TV6_Layer.eV6_TopPaste,
            RT_PCB.TV6_Layer.eV6_BottomPaste
        };

        /// <summary>
        /// Reports the non-editable V6 layers, then the top and bottom pad master plot layers,
        /// which are built directly from V7 partitions.
        /// </summary>
        public static void IterateNonEditableLayers(Action<Basic.TV7_Layer> layerCallback)
        {
            foreach (var v6Layer in V6NonEditableLayers)
            {
                layerCallback(v6Layer.ToV7_Layer());
            }
            layerCallback(new PCB.V7_Layer(RT_PCB.TLayerPartition.eV7_TopPadMasterPlot).Data);
            layerCallback(new PCB.V7_Layer(RT_PCB.TLayerPartition.eV7_BottomPadMasterPlot).Data);
        }

        /// <summary>
        /// Electrical layers are reported as the signal layers followed by the internal planes.
        /// </summary>
        public static void IterateElectricalLayers(Action<Basic.TV7_Layer> layerCallback)
        {
            IterateSignalLayers(layerCallback);
            IteratePlaneLayers(layerCallback);
        }

        public static void IteratePasteLayers(Action<Basic.TV7_Layer> layerCallback)
        {
            foreach (var v6Layer in V6PasteLayers)
            {
                layerCallback(v6Layer.ToV7_Layer());
            }
        }

        /// <summary>
        /// Reports the V6 multi-layer entries converted to V7.
        /// </summary>
        public static void IterateMultiLayers(Action<Basic.TV7_Layer> layerCallback)
        {
            foreach (var v6Layer in RT_PCB.Consts.V6_MultiLayers)
            {
                layerCallback(v6Layer.ToV7_Layer());
            }
        }

        /// <summary>
        /// Reports every layer group in this order: signal, plane, mechanical, overlay, solder
        /// mask, paste, multi-layer, non-editable; a layer that sits in two groups would be
        /// reported once per group.
        /// </summary>
        public static void IterateAllLayers(Action<Basic.TV7_Layer> layerCallback)
        {
            IterateSignalLayers(layerCallback);
            IteratePlaneLayers(layerCallback);
            IterateMechanicalLayers(layerCallback);
            IterateOverlayLayers(layerCallback);
            IterateSolderMaskLayers(layerCallback);
            IteratePasteLayers(layerCallback);
            IterateMultiLayers(layerCallback);
            IterateNonEditableLayers(layerCallback);
        }

        // Primitive API

        public static bool IsAbsolutelyFreePrimitive(this RT_PCB.IPCB_Primitive pcbPrim)
        {
            // Free means the host's IsFreePrimitive is true and the union index is 0, so the
            // primitive is in no union either.
            return pcbPrim.IsFreePrimitive() && pcbPrim.GetState_UnionIndex() == 0;
        }

        /// <summary>
        /// Net name of a polygon: the attached net's name, else for a shelved polygon the net name
        /// it keeps for restoring, else null. The shelved test expects the polygon to implement
        /// IPCB_Polygon2.
        /// </summary>
        public static string GetNetName(this RT_PCB.IPCB_Polygon poly)
        {
            if (poly.GetState_Net() != null)
            {
                return poly.GetState_Net().GetState_Name();
            }

            if ((poly as PCBInterfaces.IPCB_Polygon2).GetState_Shelved())
            {
                return (poly as PCBInterfaces.IPCB_Polygon2).GetState_RestoreNetName();
            }

            return null;
        }

        /// <summary>
        /// Pad name qualified by component designator when the pad is in a component, e.g. "U1-3"
        /// for pad "3" of "U1"; a free pad gives just its name.
        /// </summary>
        public static string GetFullName(this RT_PCB.IPCB_Pad pcbPad)
        {
            if (!pcbPad.GetState_InComponent())
            {
                return pcbPad.GetState_Name();
            }
            return pcbPad.GetState_Component().GetState_Name().GetState_Text() + "-" + pcbPad.GetState_Name();
        }

        /// <summary>
        /// Replicates a primitive with two adjustments: a copied board cutout or cutout region
        /// becomes a copper region, and a copied group is emptied and refilled with a Replicate of
        /// each member of the source group. Other primitives come back as the plain Replicate
        /// result.
        /// </summary>
        public static RT_PCB.IPCB_Primitive DeepReplicate(this RT_PCB.IPCB_Primitive prim)
        {
            var newPrim = prim.Replicate();
            {
                var region = prim as RT_PCB.IPCB_Region;
                if (region != null)
                {
                    if (region.GetState_Kind() == RT_PCB.TRegionKind.eRegionKind_BoardCutout || region.GetState_Kind() == RT_PCB.TRegionKind.eRegionKind_Cutout)
                    {
                        (newPrim as RT_PCB.IPCB_Region).SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                    }
                }
            }
            {
                // Empty the new group
                var group = prim as RT_PCB.IPCB_Group;
                if (group != null)
                {
                    var newGroup = newPrim as RT_PCB.IPCB_Group;
                    // ClearGroup empties the replicated group so only the copies added below
                    // remain in it; it does nothing when the new group is not on a board.
                    newGroup.ClearGroup();

                    // Replicate everything recursively into the new group
                    foreach (RT_PCB.IPCB_Primitive prim2 in group.GetGroupObjects())
                    {
                        newGroup.AddPCBObject(prim2.Replicate());
                    }
                }
            }
            return newPrim;
        }

        /// <summary>
        /// A board outline is not replicated as it stands: its shape becomes a new region on the
        /// board shape layer.
        /// </summary>
        public static RT_PCB.IPCB_Primitive ReplicateBoardOutline(this RT_PCB.IPCB_BoardOutline boardOutline, IClient client)
        {
            // The region is created through the factory, put on the board shape layer and given
            // the outline's geometric polygon; it is not added to any board here.
            var region = (RT_PCB.IPCB_Region)client.GetPcbServer().PCBObjectFactory(RT_PCB.TObjectId.eRegionObject, RT_PCB.TDimensionKind.eNoDimension, RT_PCB.TObjectCreationMode.eCreate_Default);
            region.SetState_Layer(RT_PCB.TV6_Layer.LAYER_BOARD_SHAPE);
            region.SetGeometricPolygon(boardOutline.BoardOutline_GeometricPolygon());
            return region;
        }

        /// <summary>
        /// Returns the multiline auto-position when the text uses advance snapping, is inverted or
        /// is multiline, and bottom-left otherwise. The advance snapping test expects the text to
        /// implement IPCB_Text3.
        /// </summary>
        public static RT_PCB.TTextAutoposition GetRealJustification(this RT_PCB.IPCB_Text pcbText)
        {
            if ((pcbText as RT_PCB.IPCB_Text3).GetState_AdvanceSnapping() || pcbText.GetState_Inverted() || pcbText.GetState_Multiline())
            {
                return pcbText.GetState_MultilineTextAutoPosition();
            }
            return RT_PCB.TTextAutoposition.eAutoPos_BottomLeft;
        }

        /// <summary>
        /// Resolves a primitive's net through fallbacks: its own net, then the net of the polygon
        /// it sits in, then the net in the options of a via stitching or via shielding object; null
        /// when none applies.
        /// </summary>
        public static RT_PCB.IPCB_Net GetPrimitiveNet(this RT_PCB.IPCB_Primitive pcbPrim)
        {
            var pcbNet = pcbPrim.GetState_Net();

            if (pcbNet == null)
            {
                if (pcbPrim.GetState_InPolygon())
                {
                    pcbNet = pcbPrim.GetState_Polygon()?.GetState_Net();
                }
            }

            if (pcbNet == null)
            {
                if (pcbPrim is RT_PCB.IPCB_ViaStitchingSU)
                {
                    pcbNet = (pcbPrim as RT_PCB.IPCB_ViaStitchingSU).GetState_Options().GetState_Net();
                }
            }

            if (pcbNet == null)
            {
                if (pcbPrim is RT_PCB.IPCB_ViaShieldingSU)
                {
                    pcbNet = (pcbPrim as RT_PCB.IPCB_ViaShieldingSU).GetState_Options().GetState_Net();
                }
            }

            return pcbNet;
        }

        /// <summary>
        /// Viewable object kinds that GetPrimitiveLayer reads a layer from; repeated entries in the
        /// initializer are stored once by the HashSet.
        /// </summary>
        private static HashSet<RT_PCB.TViewableObjectID> primsWithLayer = new HashSet<RT_PCB.TViewableObjectID>()
        {
            RT_PCB.TViewableObjectID.eViewableObject_Track,
            RT_PCB.TViewableObjectID.eViewableObject_Arc,
            RT_PCB.TViewableObjectID.eViewableObject_Pad,
            RT_PCB.TViewableObjectID.eViewableObject_Via,
            RT_PCB.TViewableObjectID.eViewableObject_Text,
            RT_PCB.TViewableObjectID.eViewableObject_BoardOutline,
            RT_PCB.TViewableObjectID.eViewableObject_Fill,
            RT_PCB.TViewableObjectID.eViewableObject_Connection,
            RT_PCB.TViewableObjectID.eViewableObject_Component,
            RT_PCB.TViewableObjectID.eViewableObject_Region,
            RT_PCB.TViewableObjectID.eViewableObject_ComponentBody,
            RT_PCB.TViewableObjectID.eViewableObject_Poly,
            RT_PCB.TViewableObjectID.eViewableObject_Region,
            RT_PCB.TViewableObjectID.eViewableObject_AngularDimension,
            RT_PCB.TViewableObjectID.eViewableObject_BaselineDimension,
            RT_PCB.TViewableObjectID.eViewableObject_CenterDimension,
            RT_PCB.TViewableObjectID.eViewableObject_DatumDimension,
            RT_PCB.TViewableObjectID.eViewableObject_LeaderDimension,
            RT_PCB.TViewableObjectID.eViewableObject_LinearDimension,
            RT_PCB.TViewableObjectID.eViewableObject_LinearDiameterDimension,
            RT_PCB.TViewableObjectID.eViewableObject_OriginalDimension,
            RT_PCB.TViewableObjectID.eViewableObject_RadialDiameterDimension,
            RT_PCB.TViewableObjectID.eViewableObject_RadialDimension,
            RT_PCB.TViewableObjectID.eViewableObject_Fill,
            RT_PCB.TViewableObjectID.eViewableObject_Pad,
            RT_PCB.TViewableObjectID.eViewableObject_Coordinate,
            RT_PCB.TViewableObjectID.eViewableObject_Arc,
            RT_PCB.TViewableObjectID.eViewableObject_Arc,
            RT_PCB.TViewableObjectID.eViewableObject_Coordinate,
            RT_PCB.TViewableObjectID.eViewableObject_Coordinate,
            RT_PCB.TViewableObjectID.eViewableObject_LinearDimension
        };

        /// <summary>
        /// Returns the primitive's V7 layer for kinds in primsWithLayer, and the V7 form of
        /// eV6_NoLayer for any other kind, so no layer is read from objects outside that set.
        /// </summary>
        public static Basic.TV7_Layer GetPrimitiveLayer(this RT_PCB.IPCB_Primitive pcbPrim)
        {
            if (!primsWithLayer.Contains(pcbPrim.GetState_ViewableObjectID()))
            {
                return new PCB.V7_Layer(RT_PCB.TV6_Layer.eV6_NoLayer).Data;
            }
            return pcbPrim.GetState_V7Layer();
        }

        /// <summary>
        /// Layer name for a primitive: null when it has no layer, else the board's custom name for
        /// the layer when non-empty, else the short built-in name.
        /// </summary>
        public static string GetPrimitiveLayerName(this RT_PCB.IPCB_Primitive pcbPrim)
        {
            var primLayer = pcbPrim.GetPrimitiveLayer();
            if (primLayer.ID == (uint)RT_PCB.TV6_Layer.eV6_NoLayer)
            {
                return null;
            }

            var board = pcbPrim.GetState_Board();
            var customLayerName = board?.LayerName(primLayer);
            if (!string.IsNullOrEmpty(customLayerName))
            {
                return customLayerName;
            }

            return primLayer.ToStringShort();
        }

        /// <summary>
        /// Same naming rule for an explicit layer; a null board falls back to the short name.
        /// </summary>
        public static string GetLayerName(this RT_PCB.IPCB_Board pcbBoard, Basic.TV7_Layer v7Layer)
        {
            var customLayerName = pcbBoard?.LayerName(v7Layer);
            if (!string.IsNullOrEmpty(customLayerName))
            {
                return customLayerName;
            }

            return v7Layer.ToStringShort();
        }

        /// <summary>
        /// Mechanical layer kind of the primitive's layer; undefined when the primitive is not on a
        /// board, its layer is not mechanical, or the layer stack returns no mechanical layer
        /// object for it.
        /// </summary>
        public static RT_PCB.TMechanicalLayerKind GetMechanicalLayerKind(this RT_PCB.IPCB_Primitive pcbPrimitive)
        {
            var pcbBoard = pcbPrimitive.GetState_Board();
            var layerV7 = new PCB.V7_Layer(pcbPrimitive.GetPrimitiveLayer());
            if (pcbBoard == null || !layerV7.IsMechanicalLayer())
            {
                return RT_PCB.TMechanicalLayerKind.mlUndefined;
            }

            var pcbMechanicalLayer = pcbBoard.GetState_LayerStack().LayerObject(layerV7.Data) as RT_PCB.IPCB_MechanicalLayer;
            if (pcbMechanicalLayer == null)
            {
                return RT_PCB.TMechanicalLayerKind.mlUndefined;
            }

            return pcbMechanicalLayer.GetState_Kind();
        }

        /// <summary>
        /// A pad counts as a die pad when its layer is a mechanical layer of kind die pads top or
        /// die pads bottom.
        /// </summary>
        public static bool IsDiePad(this RT_PCB.IPCB_Pad pcbPad)
        {
            var kind = pcbPad.GetMechanicalLayerKind();
            return kind == RT_PCB.TMechanicalLayerKind.mlDiePadsTop ||
                   kind == RT_PCB.TMechanicalLayerKind.mlDiePadsBottom;
        }

        // PIP/DSN

        // Iterates over drill layer pair's defined substacks (e.g. blind vias 'First-Layer' - 'Stacked Microvias')
        public static IEnumerable<RT_PCB.IPCB_LayerStack> GetDefinedOnSubstacks(this RT_PCB.IPCB_DrillLayerPair pcbDrillLayerPair)
        {
            // A pair not on a board yields nothing; otherwise each master stack substack is tested
            // by its id.
            var pcbBoard = pcbDrillLayerPair.GetState_Board();
            if (pcbBoard == null)
            {
                yield break;
            }

            var pcbMasterStack = pcbBoard.GetState_MasterStack();
            for (int i = 0; i < pcbMasterStack.SubstackCount(); i++)
            {
                var substack = pcbMasterStack.GetState_Substacks(i);
                if (pcbDrillLayerPair.IsDefinedIn(substack.Id()))
                {
                    yield return substack;
                }
            }
        }

        // Adds drill layer pair for all substacks (all supported variants)
        public static void AddToAllSubstacks(this RT_PCB.IPCB_DrillLayerPair pcbDrillLayerPair)
        {
            // A pair not on a board is left unchanged; otherwise it is added to every substack of
            // the master stack by id.
            var pcbBoard = pcbDrillLayerPair.GetState_Board();
            if (pcbBoard == null)
            {
                return;
            }

            var pcbMasterStack = pcbBoard.GetState_MasterStack();
            for (int i = 0; i < pcbMasterStack.SubstackCount(); i++)
            {
                var substack = pcbMasterStack.GetState_Substacks(i);
                pcbDrillLayerPair.AddToSubstack(substack.Id());
            }
        }

        /// <summary>
        /// Reciprocal of an etch factor with 0 kept as 0 instead of dividing, e.g. 2.0 gives 0.5
        /// and 0 stays 0.
        /// </summary>
        public static double GetInverseEtchFactor(this double etchFactor)
        {
            if (etchFactor == 0)
            {
                return etchFactor;
            }
            return 1.0 / etchFactor;
        }

        /// <summary>
        /// Removes all drill table columns from the last index down, so each removal leaves the
        /// lower indices valid.
        /// </summary>
        public static void RemoveAllColumns(this PCBInterfaces.IPCB_DrillTableSU drillTable)
        {
            var columns = drillTable.GetState_Columns();
            for (int i = columns.GetState_Count() - 1; i >= 0; i--)
            {
                columns.Remove(columns.GetState_Item(i));
            }
        }

        /// <summary>
        /// Removes all layer stack table columns from the last index down, for the same reason.
        /// </summary>
        public static void RemoveAllColumns(this PCBInterfaces.IPCB_LayerStackTable layerStackTable)
        {
            var columns = layerStackTable.GetState_Columns();
            for (int i = columns.GetCount() - 1; i >= 0; i--)
            {
                columns.Remove(columns.GetColumnByIndex(i));
            }
        }

        /// <summary>
        /// Pads and vias count as on a layer when their size there is positive, so a pad with zero
        /// X size on a layer is not on it; other primitives compare their single V7 layer id.
        /// </summary>
        public static bool IsDefinedOnLayer(this RT_PCB.IPCB_Primitive pcbPrim, Basic.TV7_Layer layerV7)
        {
            if (pcbPrim is RT_PCB.IPCB_Pad pad)
            {
                return pad.GetState_XSizeOnLayer(layerV7) > 0;
            }

            if (pcbPrim is RT_PCB.IPCB_Via via)
            {
                return via.GetState_SizeOnLayer(layerV7) > 0;
            }

            return pcbPrim.GetState_V7Layer().ID == layerV7.ID;
        }

        /// <summary>
        /// Member names of a PCB object class; a class that doesn't implement IPCB_ObjectClass2
        /// yields nothing.
        /// </summary>
        public static IEnumerable<string> GetContainedMembers(this RT_PCB.IPCB_ObjectClass objClass)
        {
            var objClass2 = objClass as RT_PCB.IPCB_ObjectClass2;
            if (objClass2 == null)
            {
                yield break;
            }

            for (int i = 0; i < objClass2.GetState_MembersCount(); i++)
            {
                yield return objClass2.GetState_MemberName(i);
            }
        }

        /// <summary>
        /// Checks whether two <see cref="RT_PCB.IPCB_Board"/> are comparable.
        /// </summary>
        public static bool BoardsAreComparable(this RT_PCB.IPCB_Board pcbBoard1, RT_PCB.IPCB_Board pcbBoard2)
        {
            // If the intances do not share the same leading GUID then let's have a more thorough check.
            var guid1 = (pcbBoard1 as RT_PCB.IPCB_Primitive2).GetGUID();
            // Both boards are expected to implement IPCB_Primitive2 to provide a GUID.
            var guid2 = (pcbBoard2 as RT_PCB.IPCB_Primitive2).GetGUID();

            if (guid1 == guid2)
            {
                return true;
            }

            // With the intent to avoid comparing the same board file opened in multiple instances let's compare UniqueIds and NetClass-es of the boards.
            var pcbObjClass1 = GetAllNetClass(pcbBoard1);
            var pcbObjClass2 = GetAllNetClass(pcbBoard2);

            // Either net-class lookup may be null, and two nulls compare equal, so two boards with
            // different GUIDs and no such class on either side count as comparable.
            return pcbObjClass1?.GetState_Name() == pcbObjClass2?.GetState_Name() 
                && pcbObjClass1?.GetState_UniqueId() == pcbObjClass2?.GetState_UniqueId();
        }

        /// <summary>
        /// Exports a component's parameters after switching its parameter provider to the current
        /// variant and to footprint appurtenance; a component without IPCB_PrimitiveParameters
        /// yields nothing. The switches run at first enumeration.
        /// </summary>
        public static IEnumerable<RT_PCB.IPCB_Parameter> GetParameters(this RT_PCB.IPCB_Component pcbComponent)
        {
            var pcbParamProvider = pcbComponent as RT_PCB.IPCB_PrimitiveParameters;
            if (pcbParamProvider == null)
            {
                yield break;
            }

            pcbParamProvider.SwitchToCurrentVariant();
            pcbParamProvider.SwitchAppurtenance(RT_PCB.TParameterAppurtenance.paFootprint);

            var parameters = pcbParamProvider.ExportToList();
            for (int i = 0, count = parameters.GetCount(); i < count; i++)
            {
                yield return parameters.GetByIndex(i);
            }
        }

        /// <summary>
        /// Finds first parameter with the specified name (case insensitive).
        /// </summary>
        public static string FindByName(this IEnumerable<RT_PCB.IPCB_Parameter> parameters, string name)
        {
            var param = parameters.FirstOrDefault(p => string.Equals(p.GetName(), name, StringComparison.OrdinalIgnoreCase));
            // A missing parameter and a null value both give an empty string, so callers can't
            // tell them apart.
            return param?.GetValue() ?? string.Empty;
        }

        /// <summary>
        /// Copies caption, width, minimum width, autosize, cell and header alignment, and
        /// visibility from one column to another; no other column property is touched.
        /// </summary>
        public static void CopyFrom(this PCBInterfaces.IPCB_LayerStackTableColumn destColumn, PCBInterfaces.IPCB_LayerStackTableColumn sourceColumn)
        {
            destColumn.SetState_Caption(sourceColumn.GetState_Caption());

            destColumn.SetState_Width(sourceColumn.GetState_Width());
            destColumn.SetState_MinWidth(sourceColumn.GetState_MinWidth());
            destColumn.SetState_Autosize(sourceColumn.GetState_Autosize());

            destColumn.SetState_CellAlignment(sourceColumn.GetState_CellAlignment());
            destColumn.SetState_HeaderAlignment(sourceColumn.GetState_HeaderAlignment());

            destColumn.SetState_Visible(sourceColumn.GetState_Visible());
        }

        /// <summary>
        /// Builds a new region, on no board, from the room rule's outline: the segment count is set
        /// from the rule's point count and segments are then copied index by index.
        /// </summary>
        public static RT_PCB.IPCB_Region GetRegion(this RT_PCB.IPCB_ConfinementConstraint roomRule)
        {
            var result = DXP.GlobalVars.Client.CreatePrimitive(RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
            var regionShape = result as RT_PCB.IPCB_RegionShape;
            regionShape.SetState_ShapeSegmentCount(roomRule.GetState_PointCount());
            for (int i = 0; i <= roomRule.GetState_PointCount(); i++)
            {
                regionShape.SetState_ShapeSegment(i, roomRule.GetState_Segments(i));
            }
            return result;
        }

        /// <summary>
        /// Reverse of GetRegion: writes the region's segment count and segments into the room rule
        /// index by index.
        /// </summary>
        public static void SetRegion(this RT_PCB.IPCB_ConfinementConstraint roomRule, RT_PCB.IPCB_Region sourceRegion)
        {
            var sourceRegionShape = sourceRegion as RT_PCB.IPCB_RegionShape;
            roomRule.SetState_PointCount(sourceRegionShape.GetState_ShapeSegmentCount());
            for (int i = 0; i <= sourceRegionShape.GetState_ShapeSegmentCount(); i++)
            {
                roomRule.SetState_Segments(i, sourceRegionShape.GetState_ShapeSegment(i));
            }
        }

        /// <summary>
        /// Returns whichever of the pair's start and stop layers comes first in the board's layer
        /// stack, e.g. a pair stored with its stop layer at stack position 1 and start layer at
        /// position 4 gives the stop layer. Without a board or layer stack, the stored start layer
        /// is returned.
        /// </summary>
        public static Basic.TV7_Layer GetStartLayer(this RT_PCB.IPCB_DrillLayerPair layerPair)
        {
            var startLayer = layerPair.GetState_StartLayer().V7_LayerID();
            var stopLayer = layerPair.GetState_StopLayer().V7_LayerID();
            var stack = layerPair.GetState_Board()?.GetState_LayerStack();

            if (stack == null)
            {
                return startLayer;
            }

            // Start layer is the outermost layer (e.g. separately defined start and inner layers)
            int startIndex = stack.LayerNumberInStack(startLayer);
            int stopIndex = stack.LayerNumberInStack(stopLayer);
            if (startIndex <= stopIndex)
            {
                return startLayer;
            }
            else
            {
                return stopLayer;
            }
        }

        /// <summary>
        /// Mirror of GetStartLayer: returns the layer later in the stack, or the stored stop layer
        /// when there is no stack; equal positions give the stop layer here and the start layer
        /// there.
        /// </summary>
        public static Basic.TV7_Layer GetEndLayer(this RT_PCB.IPCB_DrillLayerPair layerPair)
        {
            var startLayer = layerPair.GetState_StartLayer().V7_LayerID();
            var stopLayer = layerPair.GetState_StopLayer().V7_LayerID();
            var stack = layerPair.GetState_Board()?.GetState_LayerStack();

            if (stack == null)
            {
                return stopLayer;
            }

            // Stop layer is the innermost layer (e.g. separately defined just outside of stop layer and stop layer)
            int startIndex = stack.LayerNumberInStack(startLayer);
            int stopIndex = stack.LayerNumberInStack(stopLayer);
            if (startIndex <= stopIndex)
            {
                return stopLayer;
            }
            else
            {
                return startLayer;
            }
        }

        /// <summary>
        /// Makes sure the embedded board's child document is open and reports whether it is. A
        /// relative path is resolved against the folder of the parent board's file, and a parent
        /// file that doesn't exist ends the method with false. An already open document is reused;
        /// otherwise the document is opened only when its file exists.
        /// </summary>
        public static bool OpenChildDocumentIfNeeded(this RT_PCB.IPCB_EmbeddedBoard embeddedBoard)
        {
            var docPath = embeddedBoard.GetState_DocumentPath();

            if (!Path.IsPathRooted(docPath))
            {
                var parentFilePath = embeddedBoard.GetState_Board()?.GetState_FileName();

                if (!File.Exists(parentFilePath))
                {
                    return false;
                }

                // Path.Combine places a relative path such as "Child\Sub.PcbDoc" under the parent
                // board's folder.
                docPath = Path.Combine(Path.GetDirectoryName(parentFilePath), docPath);
            }

            var childDocument = DXP.GlobalVars.Client.GetDocumentByPath(docPath);

            // Opening non-existing documents can lead to errors (e.g. attempting to GetState_XSizeYSize() on UnknownPcbPrimitives -
            // to result would instead be empty and using the attempt as a method parameter would cause a NullReferenceException.
            if (childDocument == null && File.Exists(docPath))
            {
                childDocument = DxpHelper.OpenDocumentByPath(DXP.GlobalVars.Client, docPath);
            }

            return childDocument != null;
        }

        public static bool IsNoGUIMode()
        {
            // Asks the product info whether the "NoGUI" UI feature is supported, passing false as
            // the second argument.
            return DXP.GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI", false);
        }

        // Comparison API

        public static Differences.Interfaces.IComparisonRunner GetComparisonRunner()
        {
            // Load .dll from the system folder of the host application
            var handle = LoadLibrary($@"{EDP.Utils.MelnotroSystemPath}WorkspaceManager.DLL");
            // A zero handle means LoadLibrary failed, e.g. the DLL is not present in the host's
            // system folder.
            if (handle == IntPtr.Zero)
            {
                throw new DllNotFoundException("Failed to load WorkspaceManager.DLL");
            }

            // The export is found by name and wrapped as the stdcall delegate declared at the top
            // of the class.
            var createMethodAddress = GetProcAddress(handle, "CreateComparisonRunner");
            var comparisonRunnerCreateMethod = Marshal.GetDelegateForFunctionPointer(createMethodAddress, typeof(CreateComparisonRunnerMethod)) as CreateComparisonRunnerMethod;
            if (comparisonRunnerCreateMethod == null)
            {
                throw new EntryPointNotFoundException("Method not found: CreateComparisonRunner");
            }

            // The export's int return value is not checked; the runner comes back through the out
            // parameter.
            comparisonRunnerCreateMethod(out var runner);
            return runner;
        }

        /// <summary>
        /// Display names for matrix item types: none gives an empty string and any unlisted value
        /// gives "Unknown".
        /// </summary>
        public static string GetMatrixItemTypeName(RT_PCB.TMatrixItemType matrixItemType)
        {
            switch (matrixItemType)
            {
                case RT_PCB.TMatrixItemType.mtNone:
                    return string.Empty;
                case RT_PCB.TMatrixItemType.mtNet:
                    return "Net";
                case RT_PCB.TMatrixItemType.mtNetClass:
                    return "Net Class";
                case RT_PCB.TMatrixItemType.mtDiffPair:
                    return "Differential Pair";
                case RT_PCB.TMatrixItemType.mtDiffPairClass:
                    return "Differential Pair Class";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Names a gap-by-layer key: a specific layer uses its short layer name, the outer and
        /// inner groups get fixed text, and anything else gives "Unknown".
        /// </summary>
        public static string GetLayerInfoKeyName(this RT_PCB.TGapByLayerInfoKey layerInfoKey)
        {
            switch (layerInfoKey.LayerType)
            {
                case RT_PCB.TGapByLayerLayerEnum.eSpecificLayer:
                    return layerInfoKey.Layer.ToStringShort();
                case RT_PCB.TGapByLayerLayerEnum.eOuterLayers:
                    return "Outer Layers";
                case RT_PCB.TGapByLayerLayerEnum.eInnerLayers:
                    return "Inner Layers";
                default:
                    return "Unknown";
            }
        }
    }
}
