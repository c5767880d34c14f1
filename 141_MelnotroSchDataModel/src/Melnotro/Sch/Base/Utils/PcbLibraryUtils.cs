/*
 * Renders a PCB library component's 3D body to a bitmap, projects it to 2D outline lines, and
 * stores its model file in the shared file cache. Each public entry point resolves an IClient,
 * swaps an unmanaged library path for a locally cached copy, opens the library document hidden,
 * and closes it again in a finally block. Fixed view sides map through the rotation table to
 * camera angles. When 3D-model embedding is switched on, the model is saved as STEP into
 * FileCache, and its Guid and a body hash come back through ref parameters. Projection goes
 * through a BREP file written to a temp folder and loaded by ShapeManager.
 */
using OccProxy;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Security.Cryptography;
using Melnotro.Sch.Core.InterfaceProviders;
using Melnotro.Sch.DataModel.FileCaching;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Base.AppServices;
using Melnotro.Sch.Base.Kernel;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Refactor.Utils;
using Basic;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;
using SCHInterfaces;
using GraphicalViewConfigurationInterface;
using Rt_EDMS;
using static EDP.Utils;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Dxp.Classes.Vault;
using Autofac;
using Svg.Pathing;
using RT_CompositeDocumentInterface;
using Svg;
using Melnotro.Sch.Interfaces.Presentation;
using Melnotro.Dxp.Interfaces;
using RT_ProductFeatureInterfaces;

namespace Melnotro.Sch.Base.Utils
{
    public static partial class PcbLibraryUtils
    {
        /// <summary>
        /// Resolved once, when the class is first used, and then read by every method, so the
        /// setting stays fixed for the life of the process.
        /// </summary>
        private static readonly bool Embed3DModel = IoCProvider.Resolve<IHarnessDesignFeatures>().Embed3DModel();
        /// <summary>
        /// View configuration name applied to the library board before rendering, with an empty
        /// string as the second argument.
        /// </summary>
        private const string Config3D = ".config_3d";

        /// <summary>
        /// Some resources can't be opened in read-only mode directly, so here we are opening them in writable mode if they have writable copies
        /// </summary>
        private static string GetLocalCachedPath(string libraryPath)
        {
            // Null or empty paths are returned unchanged, so a caller that passes a missing
            // provider result gets it straight back.
            if (string.IsNullOrEmpty(libraryPath))
                return libraryPath;
            var client = IoCProvider.ResolveOptional<IClient>();
            if (client is null)
                return libraryPath;
            // The PCB server has to be started before its module can be fetched by name. If the
            // module is not an IPCBServerModule, the original path is used.
            client.StartServer("PCB");
            var serverPCB = client.GetServerModuleByName("PCB") as IPCBServerModule;
            if (serverPCB is null)
                return libraryPath;
            return serverPCB.CacheDDBLibraryDocument(libraryPath);;
        }

        /// <summary>
        /// Angles in degrees for each fixed view side, in x, y, z order. Create3DModelBitmap uses x
        /// as the camera pitch and y as its yaw, and uses z only to turn the camera's up vector.
        /// </summary>
        private static readonly Dictionary<TPhysicalModelViewSide, (int, int, int)> rotationToViewSide = new Dictionary<TPhysicalModelViewSide, (int xRotation, int yRotation, int zRotation)>()
        {
            { TPhysicalModelViewSide.eFrontView,        (0,     0,      0) },
            { TPhysicalModelViewSide.eSideBack,         (90,    0,      180) },
            { TPhysicalModelViewSide.eLeftSideView,         (-90,   0,      0) },
            { TPhysicalModelViewSide.eRightSideView,        (180,   0,      180) },
            { TPhysicalModelViewSide.eTopView,          (0,     90,     -90) },
            { TPhysicalModelViewSide.eBottomView,       (0,     -90,    90) },
            { TPhysicalModelViewSide.eSideIsometricAPfun,       (35,    45,     0) },
            { TPhysicalModelViewSide.eSideIsometricBPfun,       (-35,   45,     0) },
            { TPhysicalModelViewSide.eSideIsometricCPfun,       (35,    -45,    0) },
            { TPhysicalModelViewSide.eSideIsometricDPfun,       (-35,   -45,    0) },
            { TPhysicalModelViewSide.eSideIsometricALfun,       (-215,  -45,    0) },
            { TPhysicalModelViewSide.eSideIsometricBLfun,       (215,   -45,    0) },
            { TPhysicalModelViewSide.eSideIsometricCLfun,       (-215,  45,     0) },
            { TPhysicalModelViewSide.eSideIsometricDLfun,       (215,   45,     0) },
        };

        public static Bitmap Create3DModelBitmap(string libraryPath, string pattern,
            bool isManaged, TPhysicalModelViewSide viewSide, double zoomFactor, int width, int height, bool highlight, ref int calculatedWidth, ref int calculatedHeight, ref Guid modelFileGuid, ref string mcadModelHash)
        {
            // A view side missing from the table returns null without opening the library or
            // touching the ref values.
            if (rotationToViewSide.TryGetValue(viewSide, out var rotations))
            {
                // In the angle-based overload, highlight comes before width and height.
                return Create3DModelBitmap(libraryPath, pattern, isManaged, rotations.Item1, rotations.Item2,
                    rotations.Item3, zoomFactor, highlight, width, height, ref calculatedWidth, ref calculatedHeight,
                    ref modelFileGuid, ref mcadModelHash);
            }

            return null;
        }

        public static string GetShortFileName(string path, string fileName, string ext)
        {
            char[] invalidChars = Path.GetInvalidFileNameChars();

            // The name is kept when the combined length stays under 259 characters and it has no
            // invalid file name characters. Example: a 40-character path, a 200-character name and
            // a 5-character extension give 245, so Path.Combine is used directly.
            if (path.Length
                + fileName.Length + ext.Length < 259 && 
                fileName.All(c => !invalidChars.Contains(c)))
                return Path.Combine(path,
                    fileName + ext);

            // Otherwise the name is replaced by a hash. SHA-512 of its ASCII bytes gives 64 bytes,
            // and each adjacent pair is XORed into one byte, leaving 32 bytes written as 64
            // uppercase hex characters. The same name maps to the same file, and the path does not
            // enter the hash.
            var sha = SHA512.Create();
            var fileNameBytes = Encoding.ASCII.GetBytes(fileName);
            var hash = sha.ComputeHash(fileNameBytes);
            var reducedHash = new byte[hash.Length / 2];
            for (var i = 0; i < reducedHash.Length; i++)
                reducedHash[i] = (byte)(hash[i * 2] ^ hash[i * 2 + 1]);
            var hashString128 = new StringBuilder();
            foreach (var b in reducedHash)
                hashString128.Append(b.ToString("X2"));

            return Path.Combine(path, hashString128.ToString() + ext);
        }

        /// <summary>
        /// Lazily yields each component body in the group. The finally block runs when enumeration
        /// ends or the enumerator is disposed, so a caller such as FirstOrDefault still destroys
        /// the iterator after taking only the first item.
        /// </summary>
        private static IEnumerable<IPCB_ComponentBody> GetChildComponentBodies(IPCB_Group component)
        {
            IPCB_GroupIterator Iterator = component.GroupIterator_Create();
            IPCB_Primitive primitive;
            IPCB_ComponentBody model;
            try
            {
                // The filter limits results to component body objects, which is what makes the
                // cast below hold.
                Iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eComponentBodyObject));
                primitive = Iterator.FirstPCBObject();
                while (primitive != null)
                {
                    {
                        model = (IPCB_ComponentBody)primitive;
                        yield return model;
                    }
                    primitive = Iterator.NextPCBObject();
                }
            }
            finally
            {
                component.GroupIterator_Destroy(ref Iterator);
            }
        }

        /// <summary>
        /// The first component body on the board (a library's board shows its current component).
        /// </summary>
        private static IPCB_ComponentBody GetComponentBody(IPCB_Board board)
        {
            IPCB_BoardIterator iterator = board.BoardIterator_Create();
            try
            {
                iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eComponentBodyObject));
                // Null when the board has no component body.
                return iterator.FirstPCBObject() as IPCB_ComponentBody;
            }
            finally
            {
                board.BoardIterator_Destroy(ref iterator);
            }
        }

        /// <summary>
        /// Returns null when there is no body, no model, or no file was written. Otherwise it
        /// returns the shape loaded from the BREP file in the temp folder.
        /// </summary>
        private static OCCShape LoadComponentShape(IPCB_LibComponent component, IPCB_ComponentBody componentBody, string modelName)
        {
            OCCShape compShape = null;
            IPCB_Model model = componentBody?.GetModel();
            string path = Path.Combine(Path.GetTempPath(), "LibraryModels");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // The file name is derived from the model name through GetShortFileName, so long or
            // invalid names become a hash.
            string fileName = GetShortFileName(path, modelName, ".brep");
            // A leftover file is deleted first, so the existence check after saving only sees a
            // file written by this call.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            if (model != null)
            {
                component.SaveModelToFile(fileName, false);
            }
            if (File.Exists(fileName))
            {
                var shapeManager = new ShapeManager();
                try
                {
                    compShape = shapeManager.LoadFromBrepFile(fileName);
                }
                catch
                {
                    // A file that fails to load is removed so the next call does not find it, and
                    // the exception is passed on. A file that loads stays in the temp folder until
                    // the next call for the same name deletes it.
                    File.Delete(fileName);
                    throw;
                }
            }
            return compShape;
        }


        /// <summary>
        /// Projects the component for the given view side, then converts each line end from
        /// millimetres, scaled by zoom, to board coordinates. Example: with zoom 2, an end point at
        /// 1.5 mm becomes MMsToCoord(3.0).
        /// </summary>
        public static List<TCoordRect> GetComponentProjectionLines(string libraryPath, string pattern,
            bool isManaged, TPhysicalModelViewSide viewSide, double zoom, ref Guid modelFileGuid, ref string mcadModelHash)
        {
            var lines = new List<TCoordRect>();
            GetComponentProjectionLines(libraryPath, pattern, isManaged, viewSide, ref modelFileGuid, ref mcadModelHash).
                ForEach(occLine => lines.Add(new TCoordRect
                {
                    x1 = MMsToCoord(occLine.X1 * zoom),
                    y1 = MMsToCoord(occLine.Y1 * zoom),
                    x2 = MMsToCoord(occLine.X2 * zoom),
                    y2 = MMsToCoord(occLine.Y2 * zoom)
                }));
            return lines;
        }

        private static List<OCCLine> GetComponentProjectionLines(string libraryPath, string pattern,
            bool isManaged, TPhysicalModelViewSide viewSide, ref Guid modelFileGuid, ref string mcadModelHash)
        {
            // A missing client, a non-library document or an unknown pattern each give an empty
            // list rather than null, and leave the ref values unchanged.
            var client = IoCProvider.ResolveOptional<IClient>();
            if (client is null)
                return new List<OCCLine>();

            if (!isManaged)
            {
                libraryPath = GetLocalCachedPath(libraryPath);
            }

            // Opened hidden. From here on, the finally block closes it on every path, including
            // the early returns.
            var doc = client.OpenDocumentShowOrHide("PCBLIB", libraryPath, false);
            
            try
            {
                if (!(doc is IPCB_Library pcb))
                    return new List<OCCLine>();

                var component = pcb.GetComponentByName(pattern);
                if (component is null)
                    return new List<OCCLine>();

                // Only the first body of the component is used, both for the cache entry and for
                // the projection.
                var componentBody = GetChildComponentBodies(component).FirstOrDefault();
                // With embedding on, the ref values are written only when a model exists. With
                // embedding off, they are reset to empty.
                if (Embed3DModel)
                {
                    var model = componentBody?.GetModel();
                    if (model != null)
                    {
                        modelFileGuid = AddPcbModelFileToFilesCache(component, model);
                        mcadModelHash = PcbComponentUtils.CalculateComponentBodiesHash(new List<IPCB_ComponentBody> { componentBody }, model.GetName());
                    }
                }
                else
                {
                    modelFileGuid = Guid.Empty;
                    mcadModelHash = String.Empty;
                }

                OCCProjection.SetOCCPath();
                return OCCProjection.ProjectOccShape(LoadComponentShape(component, componentBody, pattern), viewSide);
            }
            finally
            {
                client.CloseDocument(doc);
            }

        }

        public static Bitmap Create3DModelBitmap(string libraryPath, string pattern,
            bool isManaged, double xRotation, double yRotation, double zRotation, double zoomFactor, bool highlight,
            int width, int height, ref int calculatedWidth, ref int calculatedHeight, ref Guid modelFileGuid, ref string mcadModelHash)
        {
            var client = IoCProvider.ResolveOptional<IClient>();

            if (client is null)
                return null;

            if (!isManaged)
            {
                libraryPath = GetLocalCachedPath(libraryPath);
            }

            var doc = client.OpenDocumentShowOrHide("PCBLIB", libraryPath, false);
            
            try
            {
                if (!(doc is IPCB_Library pcb))
                    return null;

                // Navigating first makes the board show the requested component, which
                // GetComponentBody and GetState_CurrentComponent below depend on.
                pcb.Navigate_Component(pattern);

                IPCB_Board board = pcb.GetState_Board();
                IPCB_GraphicalView view = board.GetState_MainGraphicalView();
                // The board is switched to this configuration, with a folding rate of zero and an
                // orthographic camera, before any extents are read or anything is rendered.
                board.SetState_ViewConfigFromString_ForceRebuild(Config3D, string.Empty);
                view.SetState_FoldingRate(0.0f);
                view.SetIs3D(true);
                IPCBGraphicalViewConfiguration1 viewConfiguration =
                    (board as IPCB_Board2).GetState_GraphicalViewConfiguration() as IPCBGraphicalViewConfiguration1;
                viewConfiguration.SetState_IsPerspective(false);

                using (var componentBody =
                       new ComWrapperExt<IPCB_ComponentBody>(GetComponentBody(board), board, false))
                { 

                    // Highlighting selects the body inside a begin/end update pair, and EndUpdate
                    // runs even if adding fails. The same flag is passed to the extents call
                    // below.
                    if (highlight)
                    {
                        board.SelectedObjects_BeginUpdate();
                        try
                        {
                            board.SelectedObjects_Add(componentBody.Value);
                        }
                        finally
                        {
                            board.SelectedObjects_EndUpdate();
                        }
                    }

                    if (Embed3DModel)
                    {
                        using (var pcbModel = new ComWrapperExt<IPCB_Model>(componentBody.Value?.GetModel(), componentBody))
                        using (var pcbLibraryComponent =
                               new ComWrapperExt<IPCB_LibComponent>(pcb.GetState_CurrentComponent(), pcb))
                        {
                            // Returns null, with no image, when either value is missing. The outer
                            // finally still closes the document.
                            if (pcbModel.Value == null || pcbLibraryComponent.Value == null)
                                return null;
                            modelFileGuid = AddPcbModelFileToFilesCache(pcbLibraryComponent.Value, pcbModel.Value);
                            mcadModelHash = PcbComponentUtils.CalculateComponentBodiesHash(new List<IPCB_ComponentBody> { componentBody.Value }, pcbModel.Value.GetName());
                        }
                    }
                    else
                    {
                        modelFileGuid = Guid.Empty;
                        mcadModelHash = String.Empty;
                    }
                }

            
                // The minima stay zero, so the half sizes below are half of the maxima returned by
                // the extents call. The first three outputs of that call are passed to
                // SetState_Camera as the camera position.
                int BBXMin = 0;
                int BBYMin = 0;
                int BBZMin = 0;
                int BBXMax = 0;
                int BBYMax = 0;
                int BBZMax = 0;
                view.GetExtents_CameraIncludeComponents3dBox(out float X, out float Y, out float Z, out BBXMax,
                    out BBYMax, out BBZMax, true, highlight);
                int ModelCalculatedWidth = 0;
                int ModelCalculatedHeight = 0;
                view.GetState_WindowSize(out ModelCalculatedWidth, out ModelCalculatedHeight);

                var modelX = (double)(BBXMax - BBXMin) / 2;
                var modelY = (double)(BBYMax - BBYMin) / 2;
                var modelZ = (double)(BBZMax - BBZMin) / 2;

                // modelMaxSize is the full diagonal of the box. Example: maxima of 30, 40 and 0
                // give halves of 15, 20 and 0, a half diagonal of 25 and a size of 50.
                var modelMaxSize = 2 * Math.Sqrt(modelX * modelX + modelY * modelY + modelZ * modelZ);


                var viewX = ToRadians((float)xRotation);
                var viewY = ToRadians((float)yRotation);
                var viewZ = ToRadians((float)zRotation);

                // The camera orientation uses the y rotation as yaw and the x rotation as pitch,
                // with no roll. The z angle is applied only to the up vector below.
                var quaternion = Quaternion.CreateFromYawPitchRoll(viewY, viewX, 0);
                // Scales the view so the diagonal fits the smaller window side. Example: an 800 by
                // 600 window with a size of 50 gives min(16, 12) = 12.
                var delta = Math.Min(ModelCalculatedWidth / modelMaxSize, ModelCalculatedHeight / modelMaxSize);

                view.SetState_Camera(X, Y, Z, quaternion.X, quaternion.Y, quaternion.Z, quaternion.W, delta);

                var Rotation = Quaternion.CreateFromYawPitchRoll(viewY, viewX, viewZ);
                // The up vector is world Y turned by the full rotation, z angle included.
                Vector3 UpVector = Vector3.Transform(Vector3.UnitY, Rotation);

                view.SetState_CameraUpVector(UpVector.X, UpVector.Y, UpVector.Z);

                // Both reported sizes get the same square value, independent of the bitmap width
                // and height. Example: a size of 50 with a zoom factor of 0.5 gives 25 for each.
                calculatedWidth = (int)(modelMaxSize * zoomFactor);
                calculatedHeight = (int)(modelMaxSize * zoomFactor);

                // The caller owns the returned bitmap and must dispose it.
                Bitmap img = new Bitmap(width, height);
                using (Graphics gImg = Graphics.FromImage(img))
                {
                    //Draw to Image
                    IntPtr imgHdc = gImg.GetHdc();
                    try
                    {
                        // The source and target rectangles both cover the whole bitmap.
                        var rt = new rt_basic.TRect { Left = 0, Top = 0, Bottom = height, Right = width };
                        view.RenderToDCTransparent(imgHdc, width, height, rt, rt, true);
                    }
                    finally
                    {
                        // The device context must be released before the Graphics object is
                        // disposed and the bitmap is used.
                        gImg.ReleaseHdc();
                    }
                }

                return img;
            }
            finally
            {
                client.CloseDocument(doc);
            }
        }

        /// <summary>
        /// Returns true only when the model file was stored and a non-empty Guid came back. Any
        /// earlier false return leaves the ref values as they were. Unlike the other methods, this
        /// one runs whatever the embedding setting is.
        /// </summary>
        public static bool UpdateModelFile(string libraryPath, string pattern, bool isManaged, ref Guid modelFileGuid, ref string mcadModelHash)
        {
            var client = IoCProvider.ResolveOptional<IClient>();
            if (client is null)
                return false;
            
            if (!isManaged)
                libraryPath = GetLocalCachedPath(libraryPath);
            
            using var document = new ComWrapperExt<IServerDocument>(client.OpenDocumentShowOrHide("PCBLIB", libraryPath, false), client);

            if (!(document.Value is IPCB_Library pcb))
                return false;

            using var board = new ComWrapperExt<IPCB_Board>(pcb.GetState_Board(), pcb);
            if (board.Value is null)
                return false;

            // This must run before GetComponentBody, which reads the first body on the board.
            pcb.Navigate_Component(pattern);

            using var componentBody = new ComWrapperExt<IPCB_ComponentBody>(GetComponentBody(board.Value), board);
            if (componentBody.Value is null)
                return false;

            using var pcbModel = new ComWrapperExt<IPCB_Model>(componentBody.Value.GetModel(), componentBody);
            if (pcbModel.Value is null)
                return false;

            using var pcbLibraryComponent = new ComWrapperExt<IPCB_LibComponent>(pcb.GetState_CurrentComponent(), pcb);
            if (pcbLibraryComponent.Value is null)
                return false;

            modelFileGuid = AddPcbModelFileToFilesCache(pcbLibraryComponent.Value, pcbModel.Value);
            mcadModelHash = PcbComponentUtils.CalculateComponentBodiesHash(new List<IPCB_ComponentBody> { componentBody.Value }, pcbModel.Value.GetName());
            
            return modelFileGuid != Guid.Empty;
        }

        private static Guid AddPcbModelFileToFilesCache(IPCB_LibComponent pcbLibraryComponent, IPCB_Model model)
        {
            // Returns Guid.Empty when the component is null or the model does not implement
            // IPCB_Model2, which GetDataHash needs.
            if (pcbLibraryComponent is null || !(model is IPCB_Model2 int3dModel2))
                return Guid.Empty;


            // A unique temp name is taken, and its extension is changed to .step for the saved
            // model.
            var fileName = System.IO.Path.GetTempFileName();

            fileName = System.IO.Path.ChangeExtension(fileName, ".step");
            try
            {
                // The data hash is read before the model is saved, then passed with the file
                // stream to FileCache.AddFile.
                var hash = int3dModel2.GetDataHash(String.Empty);
                pcbLibraryComponent.SaveModelToFile(fileName, true);

                using (var modelFile = File.OpenRead(fileName))
                {
                    return FileCache.Instance.AddFile(modelFile, hash);
                }
            }
            finally
            {
                // The stream is closed when the using block ends, before this delete runs, whether
                // the save succeeded or failed.
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// Example: 90 degrees gives π/2, about 1.5708.
        /// </summary>
        public static float ToRadians(float degrees)
        {
            return (float)(degrees * Math.PI / 180.0);
        }
        
        public static string GetManagedComponentPCBLibraryPath(string vaultGUID, string revisionGUID)
        {
            string vaultUrl;
            // An unknown vault gives an empty string without asking the component service
            // provider.
            if (!VaultUtils.TryGetVaultByGuid(vaultGUID, out _, out vaultUrl))
                return string.Empty;

            // A missing provider yields null, which GetLocalCachedPath passes back unchanged.
            return GetLocalCachedPath(IoCProvider.ResolveOptional<IComponentServiceProvider>()?.GetManagedComponentPCBLibraryPath(vaultGUID, revisionGUID));
        }

        /// <summary>
        /// Works like the managed variant but takes library, table and item identifiers instead,
        /// with no vault check. A missing provider likewise gives null.
        /// </summary>
        public static string GetLocalComponentPCBLibraryPath(string sourceLibraryName, string databaseTableName, string designItemId)
            => GetLocalCachedPath(IoCProvider.ResolveOptional<IComponentServiceProvider>()?.GetLocalComponentPCBLibraryPath(sourceLibraryName, databaseTableName, designItemId));
    }
}
