/*
 * Routes scene and board operations to one of two native engine DLLs that export the same entry
 * point names. Each public wrapper reads UseOpenCascade on every call, runs the matching import,
 * and turns the native status into an exception. Status 2 means failure for the int-returning
 * calls, and a zero handle means failure for CreateView. Boards sent down the C3D path are first
 * copied into ExportedPCBBoardC3D by ConvertToC3D. The scene manager handle returned by CreateView
 * is passed to every later call, so it comes from whichever DLL the flag selected when the view
 * was created.
 */
using CSharpPlugin.PCBLoad.ExportToCpp;
using System;
using System.Runtime.InteropServices;

namespace CSharpPlugin

{
    class CppBridge
    {
        /// <summary>
        /// Selects which engine DLL every wrapper below calls: true for
        /// Melnotro.MultiBoardAssembly.Engine.dll, false for the C3D DLL.
        /// </summary>
        public static bool UseOpenCascade = true;
        public static bool AutoSwitchingC3dOcc = false;
		public static bool TestMode = false;

        [DllImport("Melnotro.MultiBoardAssembly.Engine.dll", EntryPoint = "CreateView")]
        public static extern nuint ExternalCreateView(IntPtr hwnd);
        //Only a wrapper method around the extern call is defined. It provides a more c# like behaviour
        public static nuint CreateView(IntPtr hwnd)
        {

            // The handle is returned to the caller only when it is nonzero; a zero handle from
            // either DLL raises an exception, so callers never receive 0.
            var vp = UseOpenCascade ? ExternalCreateView(hwnd) : ExternalCreateViewC3D(hwnd);

            if (vp != 0)
                return vp;
            else
                throw new Exception("CreateView failed");
        }

        [DllImport("Melnotro.MultiBoardAssembly.Engine.dll", EntryPoint = "DestroyView")]
        public static extern int ExternalDestroyView(nuint scenemanager_handle);
        //Only a wrapper method around the extern call is defined. It provides a more c# like behaviour
        public static void DestroyView(nuint scenemanager_handle)
        {

            // Only status 2 throws; any other value, including other nonzero codes, is dropped
            // without a check.
            int result = UseOpenCascade ? ExternalDestroyView(scenemanager_handle) : ExternalDestroyViewC3D(scenemanager_handle);
            if (result == 2)
                throw new Exception("DestroyView failed");
        }

        [DllImport("Melnotro.MultiBoardAssembly.Engine.dll", EntryPoint = "AddBoardSuperassembly")]
        public static extern int ExternalAddBoardSuperassembly(nuint scenemanager_handle, ExportedPCBBoard board);
        //Only a wrapper method around the extern call is defined. It provides a more c# like behaviour
        public static int AddBoardSuperassembly(nuint scenemanager_handle, ExportedPCBBoard board)
        {

            // The C3D branch converts the board into the C3D layout before calling. Any status
            // other than 2 is passed back to the caller unchanged.
            int result = UseOpenCascade ? ExternalAddBoardSuperassembly(scenemanager_handle, board) : ExternalAddBoardSuperassemblyC3D(scenemanager_handle, ConvertToC3D(board));
            if (result != 2)
                return result;
            else
                throw new Exception("AddBoardSuperassembly failed");
        }

        [DllImport("Melnotro.MultiBoardAssembly.Engine.dll", EntryPoint = "UpdateBoardSuperassembly")]
        public static extern int ExternalUpdateBoardSuperassembly(nuint scenemanager_handle, ExportedPCBBoard board, out IntPtr callbackPtr);
        //Only a wrapper method around the extern call is defined. It provides a more c# like behaviour
        public static int UpdateBoardSuperassembly(nuint scenemanager_handle, ExportedPCBBoard board, out IntPtr callbackPtr)
        {

            // The conditional expression assigns callbackPtr in both branches, which the out
            // parameter requires. The C3D branch converts the board first, as
            // AddBoardSuperassembly does.
            int result = UseOpenCascade ? ExternalUpdateBoardSuperassembly(scenemanager_handle, board, out callbackPtr) : ExternalUpdateBoardSuperassemblyC3D(scenemanager_handle, ConvertToC3D(board), out callbackPtr);
            if (result != 2)
                return result;
            else
                throw new Exception("UpdateBoardSuperassembly failed");
        }

        [DllImport("Melnotro.MultiBoardAssembly.Engine.dll", EntryPoint = "DeleteCachedCallbacks")]
        public static extern int ExternalDeleteCachedCallbacks(nuint scenemanager_handle);
        //Only a wrapper method around the extern call is defined. It provides a more c# like behaviour
        public static void DeleteCachedCallbacks(nuint scenemanager_handle)
        {

            // As with DestroyView, only status 2 is treated as failure, and nothing is returned on
            // success.
            int result = UseOpenCascade ? ExternalDeleteCachedCallbacks(scenemanager_handle) : ExternalDeleteCachedCallbacksC3D(scenemanager_handle);
            if (result == 2)
                throw new Exception("DeleteCachedCallbacks failed");
        }

        /// <summary>
        /// This import is private, so callers outside the class reach it only through
        /// ProcessCommand below.
        /// </summary>
        [DllImport("Melnotro.MultiBoardAssembly.Engine.dll", EntryPoint = "ProcessCommand")]
        private static extern int ExternalProcessCommand(nuint scenemanager_handle, Command.ExportedVariant cmd, out IntPtr callbackPtr);
        //Only a wrapper method around the extern call is defined. It provides a more c# like behaviour
        public static void ProcessCommand(nuint scenemanager_handle, Command.ExportedVariant cmd, out IntPtr callbackPtr)
        {
            // On success nothing is returned, and callbackPtr holds whatever the selected native
            // call wrote.
            int result = UseOpenCascade ? ExternalProcessCommand(scenemanager_handle, cmd, out callbackPtr) : ExternalProcessCommandC3D(scenemanager_handle, cmd, out callbackPtr);
            if (result == 2)
            {
                // The check on CType lets the message name the command only when the value matches
                // a defined CommandType member. For example, a CType with no matching member falls
                // back to the generic "Command failed" text.
                if (Enum.IsDefined(typeof(Command.CommandType), cmd.CType))
                {
                    throw new Exception($"Command {(Command.CommandType)cmd.CType} failed");
                }
                else
                {
                    throw new Exception("Command failed");
                }
            }
        }

        [DllImport("Melnotro.MultiBoardAssembly.Engine.dll", EntryPoint = "ExportAssemblyToGraphite")]
        private static extern int ExternalExportAssemblyToGraphite(nuint scenemanager_handle, ExportedPCBBoard board, string filename);
        /// <summary>
        /// The handle is declared as UIntPtr here and passed straight into the nuint parameter of
        /// whichever import runs. The C3D branch converts the board first, and status 2 throws
        /// while any other value is returned.
        /// </summary>
        public static int ExportAssemblyToGraphite(UIntPtr scenemanager_handle, ExportedPCBBoard board, string filename)
        {
            int result = UseOpenCascade ? ExternalExportAssemblyToGraphite(scenemanager_handle, board, filename) : ExternalExportAssemblyToGraphiteC3D(scenemanager_handle, ConvertToC3D(board), filename);
            if (result != 2)
                return result;

            else
                throw new Exception("ExportAssemblyToGraphite failed");
        }
        
        /// <summary>
        /// This import has no wrapper and does not look at UseOpenCascade. A caller must choose
        /// between this import and ExternalGetAssemblyBoundingBoxC3D to match the DLL that created
        /// the handle.
        /// </summary>
        [DllImport("Melnotro.MultiBoardAssembly.Engine.dll", EntryPoint = "GetAssemblyBoundingBox")]
        public static extern void ExternalGetAssemblyBoundingBox(nuint scenemanager_handle, int internalAssemblyUID,
            out double minX,
            out double minY,
            out double minZ,
            out double maxX,
            out double maxY,
            out double maxZ);
        /// <summary>
        /// This import also has no wrapper, so the same rule applies: the caller chooses between it
        /// and ExternalSetAssemblyComponentsCustomColorC3D.
        /// </summary>
        [DllImport("Melnotro.MultiBoardAssembly.Engine.dll", EntryPoint = "SetAssemblyComponentsCustomColor")]
        public static extern void ExternalSetAssemblyComponentsCustomColor(nuint scenemanager_handle, int internalAssemblyUID,
            float r, float g, float b, float alpha);



        /// <summary>
        /// This C3D import set mirrors the entry point names above but binds to the C3D DLL. The
        /// wrappers above select it when UseOpenCascade is false.
        /// </summary>
        [DllImport("Melnotro.MultiBoardAssembly.EngineC3D.dll", EntryPoint = "CreateView")]
        public static extern nuint ExternalCreateViewC3D(nint hwnd);

        [DllImport("Melnotro.MultiBoardAssembly.EngineC3D.dll", EntryPoint = "DestroyView")]
        public static extern int ExternalDestroyViewC3D(nuint scenemanager_handle);

		/// <summary>
		/// The C3D DLL takes ExportedPCBBoardC3D instead of ExportedPCBBoard, which is why the
		/// wrappers convert the board before calling it.
		/// </summary>
		[DllImport("Melnotro.MultiBoardAssembly.EngineC3D.dll", EntryPoint = "AddBoardSuperassembly")]
		public static extern int ExternalAddBoardSuperassemblyC3D(nuint scenemanager_handle, ExportedPCBBoardC3D board);
		
		[DllImport("Melnotro.MultiBoardAssembly.EngineC3D.dll", EntryPoint = "UpdateBoardSuperassembly")]
		public static extern int ExternalUpdateBoardSuperassemblyC3D(nuint scenemanager_handle, ExportedPCBBoardC3D board, out IntPtr callbackPtr);

		[DllImport("Melnotro.MultiBoardAssembly.EngineC3D.dll", EntryPoint = "DeleteCachedCallbacks")]
        public static extern int ExternalDeleteCachedCallbacksC3D(nuint scenemanager_handle);

        /// <summary>
        /// This import is private like its counterpart above and is reached only through
        /// ProcessCommand.
        /// </summary>
        [DllImport("Melnotro.MultiBoardAssembly.EngineC3D.dll", EntryPoint = "ProcessCommand")]
        private static extern int ExternalProcessCommandC3D(nuint scenemanager_handle, Command.ExportedVariant cmd, out IntPtr callbackPtr);

        [DllImport("Melnotro.MultiBoardAssembly.EngineC3D.dll", EntryPoint = "ExportAssemblyToGraphite")]
        private static extern int ExternalExportAssemblyToGraphiteC3D(nuint scenemanager_handle, ExportedPCBBoardC3D board, string filename);

        /// <summary>
        /// Unlike the wrapped calls, this import is not selected automatically and must be called
        /// directly.
        /// </summary>
        [DllImport("Melnotro.MultiBoardAssembly.EngineC3D.dll", EntryPoint = "GetAssemblyBoundingBox")]
        public static extern void ExternalGetAssemblyBoundingBoxC3D(nuint scenemanager_handle, int internalAssemblyUID,
         out double minX,
         out double minY,
         out double minZ,
         out double maxX,
         out double maxY,
         out double maxZ);
        [DllImport("Melnotro.MultiBoardAssembly.EngineC3D.dll", EntryPoint = "SetAssemblyComponentsCustomColor")]
        public static extern void ExternalSetAssemblyComponentsCustomColorC3D(nuint scenemanager_handle, int internalAssemblyUID,
            float r, float g, float b, float alpha);

        /// <summary>
        /// Each field of ExportedPCBBoard is assigned to the field of the same name in the C3D
        /// layout. Every Count field is carried next to the collection it describes. A field added
        /// to ExportedPCBBoard but not listed here would keep its default value in the C3D copy.
        /// </summary>
        public static ExportedPCBBoardC3D ConvertToC3D(ExportedPCBBoard source)
        {
            return new ExportedPCBBoardC3D
            {
                InternalUID = source.InternalUID,
                DesignFileName = source.DesignFileName,
                WorkingDirectory = source.WorkingDirectory,
                SizeUnits = source.SizeUnits,
                Transform = source.Transform,
                IsVisible = source.IsVisible,
                IsLocked = source.IsLocked,
                IsSelected = source.IsSelected,
                IsTransparent = source.IsTransparent,
                C3DGenericsCount = source.C3DGenericsCount,
                C3DGenerics = source.C3DGenerics,
                STEPGenericsCount = source.STEPGenericsCount,
                STEPGenerics = source.STEPGenerics,
                RegionsMatesCount = source.RegionsMatesCount,
                RegionsMates = source.RegionsMates,
                BoardNetsCount = source.BoardNetsCount,
                BoardNets = source.BoardNets,
                LayersCount = source.LayersCount,
                LayerStack = source.LayerStack,
                RegionsCount = source.RegionsCount,
                Regions = source.Regions,
                BoardHolesCount = source.BoardHolesCount,
                BoardHoles = source.BoardHoles,
                Geometry2DItemsCount = source.Geometry2DItemsCount,
                Geometry2DItems = source.Geometry2DItems,
                BoardComponentsCount = source.BoardComponentsCount,
                BoardComponents = source.BoardComponents,
                Origin = source.Origin,
                McadOrigin = source.McadOrigin,
                ZTop = source.ZTop,
                ZBottom = source.ZBottom,
            };
        }
    }
}
