/*
 * Represents a schematic picture: a SchDataImage record holds the file name, embed flag,
 * orientation and keep-aspect flag, and an ImageContainer holds the pixels, size, ratio, hash and
 * last error. Create runs the constructor and then Init, which builds the container, so members
 * that read imageContainer need that order. Loading resolves the stored name through FullPath,
 * which searches several folders, then loads the file into the container. It can then apply the
 * stored orientation and, when keep-aspect is on, reshape the bounding rectangle to the picture's
 * proportions through ForceCornerPosition. Rotation is applied to the container first, and the
 * stored orientation is restored or advanced depending on whether that succeeds.
 */
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes.Basic;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Images;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Notifications;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.ImageCache;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using Rt_Schematic;
using Rt_Util;


namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchImage : SchRectangle, ISch_Image, ISchImage, ISchematicImage
    {
        /// <summary>
        /// Created in Init, replaced by a clone in CopyFieldsTo and disposed in DestroyObject; it
        /// is not reset to null after disposal.
        /// </summary>
        private ImageContainer imageContainer;

        private SchDataImage DataObject { get; }

        protected SchImage(SchDataImage dataObject) : base(dataObject)
        {
            // A null argument falls back to the base container's data object, which gives null if
            // that object is not a SchDataImage.
            DataObject = dataObject ?? Container.DataObject as SchDataImage;
        }

        /// <summary>
        /// Init must run after the constructor because it creates imageContainer, which nearly
        /// every member dereferences.
        /// </summary>
        public static SchImage Create(SchDataImage dataObject)
        {
            var schImage = new SchImage(dataObject);
            schImage.Init();
            return schImage;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // An argument that is not a SchDataImage reaches the constructor as null and falls
            // back to the container's own data object.
            return Create(dataObject as SchDataImage);
        }

        public ImageId ImageId => imageContainer.ImageId;


        protected override void Init()
        {
            base.Init();
            imageContainer = new ImageContainer(DataObject);
        }

        public override void DestroyObject()
        {
            base.DestroyObject();
            imageContainer.Dispose();
        }


        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eImage;
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuiting | makes every Process call run even after one returns true,
            // and the result is true if any key was handled. Orientation arrives as an int and is
            // cast to TRotationBy90.
            return base.SetFromParameters(parameters)
                   | parameters.Process("FileName", SetState_FileName)
                   | parameters.Process("Orientation",
                       (int v) => SetState_Orientation((TRotationBy90) v))
                   | parameters.Process("KeepAspect", SetState_KeepAspect, GetState_KeepAspect)
                   | parameters.Process("Embedded", SetState_EmbedImage, GetState_EmbedImage);
        }


        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);
            this.AddFieldToHash(parameters, "FileName", DataObject.GetFileName());
            this.AddFieldToHash(parameters, "EmbedImage", DataObject.GetEmbedImage());
            this.AddFieldToHash(parameters, "Orientation", (int)DataObject.GetOrientation());
            this.AddFieldToHash(parameters, "KeepAspect", DataObject.GetKeepAspect());
            // The picture hash comes from the container, so two images with equal settings but
            // different pixels hash differently.
            this.AddFieldToHash(parameters, "Picture", imageContainer.Hash);
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);

            if (container is SchImage schImage)
            {
                // The target gets a clone tied to its own DataObject instead of a reference to
                // this container.
                schImage.imageContainer = imageContainer.Clone(schImage.DataObject);
            }
        }


        /// <summary>
        /// Last background load started by SetState_xSizeySize, kept so a second load is not
        /// started while one is still running.
        /// </summary>
        private Task loadImageTask;

        /// <summary>
        /// FullPath, which checks the disk, runs on a thread-pool thread. The load, optional
        /// rotation and redraw run synchronously on the main context through MainContextSync.
        /// </summary>
        private Task<bool> LoadImageAsync(bool displayError, bool rotate = false)
        {
            return Task.Run(() =>
            {
                var imagePath = FullPath();
                return ContextSwitcher.MainContextSync(() =>
                {
                    var result = LoadImageInternal(displayError, rotate, imagePath);
                    GraphicallyInvalidate();
                    return result;
                });
            });
        }

        private bool LoadImage(bool displayError, bool rotate = false)
        {
            var imagePath = FullPath();
            return LoadImageInternal(displayError, rotate, imagePath);
        }

        /// <summary>
        /// On a failed load it returns false and leaves orientation and geometry untouched. On
        /// success the stored orientation is applied only when rotate is true and it is not
        /// eRotate0, and then the rectangle is reshaped if keep-aspect is on.
        /// </summary>
        private bool LoadImageInternal(bool displayError, bool rotate, string imagePath)
        {
            if (!imageContainer.LoadFromFile(imagePath))
            {
                if (displayError)
                {
                    DXP.Utils.ShowError(imageContainer.ErrorMessage);
                }

                return false;
            }

            TRotationBy90 orientation = GetState_Orientation();
            if (rotate && orientation != TRotationBy90.eRotate0)
            {
                imageContainer.Rotate(orientation);
            }

            ForceCornerPosition();
            return true;
        }

        public void SetState_FileName(string value)
        {
            // Null becomes empty, and the comparison ignores case, so changing "A.PNG" to "a.png"
            // stores nothing and does not reload.
            value = value ?? string.Empty;
            if (string.Equals(DataObject.GetFileName(), value, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            DataObject.SetFileName(value);

            // For an embedded image only the name is stored; the picture is not reloaded from
            // disk.
            if (DataObject.GetEmbedImage())
            {
                return;
            }

            // Errors are not shown here, and the new name stays stored even if loading fails.
            LoadImage(false);
        }

        public void SetState_EmbedImage(bool value)
        {
            if (DataObject.GetEmbedImage() == value)
            {
                return;
            }

            // Only the flag changes; the container is neither loaded nor cleared.
            DataObject.SetEmbedImage(value);
        }


        public void SetState_KeepAspect(bool value)
        {
            DataObject.SetKeepAspect(value);

            // Turning keep-aspect on with a loaded picture reshapes the rectangle at once; turning
            // it off leaves the geometry as it is.
            ForceCornerPosition();
        }


        public void SetState_Orientation(TRotationBy90 value)
        {
            TRotationBy90 orientation = DataObject.GetOrientation();
            if (orientation == value)
            {
                return;
            }

            // The new orientation is stored first. The container is then rotated by the step
            // RotateRight computes from the new and old values; if that fails, the old orientation
            // is restored and the error shown, so the stored value and the bitmap stay in step.
            DataObject.SetOrientation(value);

            if (!imageContainer.Rotate(value.RotateRight(orientation)))
            {
                DataObject.SetOrientation(orientation);
                DXP.Utils.ShowError(imageContainer.ErrorMessage);
            }
        }

        public string GetState_FileName()
        {
            return DataObject.GetFileName();
        }

        public bool GetState_EmbedImage()
        {
            return DataObject.GetEmbedImage();
        }

        public bool GetState_KeepAspect()
        {
            return DataObject.GetKeepAspect();
        }

        public IntPtr GetState_Picture()
        {
            // A native bitmap handle is never handed out; GetImage gives access to the picture
            // instead.
            return IntPtr.Zero;
        }

        public void SetState_Picture(IntPtr bitmap)
        {
            throw new NotImplementedException(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }

        public string GetState_ErrorText()
        {
            return imageContainer.ErrorMessage;
        }

        public TRotationBy90 GetState_Orientation()
        {
            return DataObject.GetOrientation();
        }

        public bool InsertPicture()
        {
            // The helper gets the current name as a starting point. A null or empty result leaves
            // the object unchanged and returns false.
            var fileName = SchDataModel.Instance.Helper.Image_InsertPicture(DataObject.GetFileName() ?? string.Empty);
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            DataObject.SetFileName(fileName);
            // Unlike SetState_FileName, this loads even when the image is embedded and shows any
            // load error to the user.
            return LoadImage(true);
        }

        public void FreeAndNilBitmap()
        {
            imageContainer.Clear();
        }


        /// <summary>
        /// Does the same as FreeAndNilBitmap: it clears the container.
        /// </summary>
        public void CreateNewBitmap()
        {
            imageContainer.Clear();
        }


        /// <summary>
        /// Scales the picture's size by k, the smaller of its width and height ratios to the
        /// rectangle. Example: picture 400x200, rectangle 100x100, k = min(4, 2) = 2, new size
        /// 200x100. The side with the smaller ratio keeps its length and the other grows to match
        /// the picture's proportions.
        /// </summary>
        public void ForceCornerPosition()
        {
            if (!DataObject.GetKeepAspect() || !imageContainer.IsLoaded)
            {
                return;
            }

            var coordRect = GetState_OwnBoundingRectangle();
            int coordRectWidth = Math.Abs(coordRect.Width());
            int coordRectHeight = Math.Abs(coordRect.Height());

            // If either size is zero, the rectangle keeps its own size but is still normalized and
            // re-anchored below.
            if (imageContainer.Width > 0 && imageContainer.Height > 0 && coordRectWidth > 0 && coordRectHeight > 0)
            {
                double k = Math.Min((double)imageContainer.Width / coordRectWidth,
                    (double)imageContainer.Height / coordRectHeight);
                // The casts truncate toward zero, so the result can be one unit short of the exact
                // scaled size.
                coordRectWidth = (int)(imageContainer.Width / k);
                coordRectHeight = (int)(imageContainer.Height / k);
            }

            // The corners are normalized before Left and Bottom are read, so the rectangle is
            // rebuilt from that corner by adding the new width and height.
            GeometryUtils.ConvertToPositiveSlope(ref coordRect.Location1, ref coordRect.Location2);
            TLocation loc = new TLocation() {X = coordRect.Left, Y = coordRect.Bottom};
            SetState_Location(loc);
            loc.X += coordRectWidth;
            loc.Y += coordRectHeight;
            SetState_Corner(loc);
        }

        /// <summary>
        /// A load starts when nothing is loaded or the picture is at most 1x1; &amp;&amp; binds
        /// tighter than ||. Without a GUI the load is synchronous, otherwise it runs in the
        /// background. With a real picture already loaded this does nothing.
        /// </summary>
        public override void SetState_xSizeySize()
        {
            if (!imageContainer.IsLoaded || imageContainer.Width <= 1 && imageContainer.Height <= 1)
            {
                var globalSettingsProvider = IoCProvider.Resolve<IGlobalSettingsProvider>();
                if (globalSettingsProvider.GlobalSettings.IsNoGUIMode())
                {
                    LoadImage(false);
                    return;
                }


                // At most one background load runs at a time; a request made while one is running
                // is dropped, not queued.
                if (loadImageTask == null || loadImageTask.IsCompleted)
                {
                    loadImageTask = LoadImageAsync(false);
                }
            }
        }

        public void CopyPicture(IntPtr bitmap)
        {
            imageContainer.Import(bitmap);
        }

        public void CopyPictureToSingleInstance(System.Drawing.Bitmap bitmap)
        {
            imageContainer.CopyPictureToSingleInstance(bitmap);
        }

        public void LoadFromFile(string fileName)
        {
            // Null becomes empty. The load result is discarded, and unlike LoadImage there is no
            // rotation and no corner adjustment.
            imageContainer.LoadFromFile(fileName ?? string.Empty);
        }


        public override string GetState_Text()
        {
            return DataObject.GetFileName();
        }

        public override string GetState_IdentifierString()
        {
            return DataObject.GetFileName();
        }


        public void DrawToHDC(IntPtr handle, int x, int y, int width, int height, TPaintColorMode colorMode)
        {
            // Nothing is drawn for zero width or height or when no picture is loaded.
            if (width == 0 || height == 0 || !imageContainer.IsLoaded)
            {
                return;
            }

            // Full colour is drawn with GDI+ on the device context; every other colour mode goes
            // through the metafile path with the compatibility flag off.
            if (colorMode == TPaintColorMode.ePaintColorMode_FullColor)
            {
                using (var graphics = Graphics.FromHdc(handle))
                {
                    graphics.CompositingMode = CompositingMode.SourceOver;
                    graphics.CompositingQuality = CompositingQuality.HighSpeed;
                    graphics.InterpolationMode = InterpolationMode.High;
                    imageContainer.Draw(graphics, x, y, width, height);
                }
            }
            else
            {
                DrawToMetafileHDC(handle, x, y, width, height, colorMode, false);
            }
        }

        protected override void ApplyResizingRatio(TSizeChangeDirection sizeChangeDirection, ref int width,
            ref int height)
        {
            // A ratio of 0.0 is treated as unknown, so resizing is left unconstrained.
            if (!GetState_KeepAspect() || imageContainer.ImageRatio == 0.0) return;

            ApplyRatio(sizeChangeDirection, ref width, ref height, imageContainer.ImageRatio);
        }


        public override bool Import_FromUser()
        {
            throw new NotImplementedException(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }


        public void GetImageOriginalSize(ref int width, ref int height)
        {
            // Reports the container's pixel size, not the size of the rectangle on the sheet.
            width = imageContainer.Width;
            height = imageContainer.Height;
        }

        public void DrawToMetafileHDC(IntPtr handle, int x, int y, int width, int height, TPaintColorMode colorMode,
            bool forceCompatibilityWithOldDelphiPdfLib)
        {
            if (width == 0 || height == 0 || !imageContainer.IsLoaded)
            {
                return;
            }

            imageContainer.Draw(handle, x, y, width, height, colorMode, forceCompatibilityWithOldDelphiPdfLib);
        }

        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            // Without a loaded picture even the geometry is not rotated.
            if (rotateBy == TRotationBy90.eRotate0 || !imageContainer.IsLoaded)
            {
                return;
            }

            // Geometry is rotated first. If the bitmap rotation then fails, the geometry is turned
            // back by the mirrored step and the error shown; on success the stored orientation is
            // advanced with RotateLeft.
            base.RotateBy90(centerLocation, rotateBy);
            if (!imageContainer.Rotate(rotateBy))
            {
                base.RotateBy90(centerLocation, rotateBy.Mirror());
                DXP.Utils.ShowError(imageContainer.ErrorMessage);
            }
            else
            {
                var orientation = DataObject.GetOrientation();
                DataObject.SetOrientation(orientation.RotateLeft(rotateBy));
            }
        }


        /// <summary>
        /// Search order: the stored path itself, then the document's image-path parameter resolved
        /// against the working directory and the document folder, then the document folder, then
        /// the project folder, then three special folders. Example: "\logo.png" with a document in
        /// C:\Proj and ImagePath "Images" tries "Images\logo.png", then C:\Proj\Images\logo.png,
        /// then C:\Proj\logo.png.
        /// </summary>
        public string FullPath()
        {
            var path = DataObject.GetFileName() ?? string.Empty;

            if (!FileHelper.IsValidPath(path))
            {
                return path;
            }

            if (File.Exists(path))
            {
                return path;
            }

            // A leading backslash would make Path.Combine treat the name as rooted and drop every
            // folder prefix, so it is removed.
            if (!string.IsNullOrEmpty(path) && path.StartsWith("\\"))
            {
                path = path.Substring(1);
            }

            if (!File.Exists(path))
            {
                var filePath = GetOwnerDocumentExt()
                    ?.GetState_ParameterByName(RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_ImagePath])
                    ?.GetState_Text();

                if (FileHelper.IsValidPath(filePath))
                {
                    // The value "*" stands for the current directory.
                    if (filePath == "*")
                    {
                        filePath = ".\\";
                    }

                    string result = Path.Combine(filePath, path);
                    if (FileHelper.IsValidPath(result) && File.Exists(result))
                    {
                        return result;
                    }

                    result = RtUtilEx.GetOwnerDocumentFullPath(this);
                    if (FileHelper.IsValidPath(result))
                    {
                        result = Path.GetDirectoryName(result);
                        // The same leading-backslash removal for the parameter value, so the
                        // document folder is not discarded by Path.Combine.
                        if (!string.IsNullOrEmpty(filePath) && filePath.StartsWith("\\"))
                        {
                            filePath = filePath.Substring(1);
                        }

                        result = Path.GetFullPath(Path.Combine(result, filePath, path));
                        if (File.Exists(result))
                        {
                            return result;
                        }
                    }
                }
            }

            string candidatePath = RtUtilEx.GetOwnerDocumentFullPath(this);
            if (FileHelper.IsValidPath(candidatePath))
            {
                candidatePath = Path.GetDirectoryName(candidatePath);
                candidatePath = Path.GetFullPath(Path.Combine(candidatePath, path));
                if (File.Exists(candidatePath))
                {
                    return candidatePath;
                }
            }

            try
            {
                // Any exception counts as having no project path.
                candidatePath = RtWorkspaceExt.GetOwnerProjectFullPath(this);
            }
            catch
            {
                candidatePath = null;
            }

            if (FileHelper.IsValidPath(candidatePath))
            {
                candidatePath = Path.GetDirectoryName(candidatePath);
                candidatePath = Path.GetFullPath(Path.Combine(candidatePath, path));
                if (File.Exists(candidatePath))
                {
                    return candidatePath;
                }
            }


            // The special folders are searched by file name only; directory parts of the stored
            // name are ignored.
            candidatePath = ClientUtils.Instance.SpecialFolder_MelnotroSystem();

            candidatePath = Path.Combine(candidatePath, Path.GetFileName(path));

            if (File.Exists(candidatePath))
            {
                return candidatePath;
            }

            candidatePath = ClientUtils.Instance.SpecialFolder_DesignTemplates();

            candidatePath = Path.Combine(candidatePath, Path.GetFileName(path));

            if (File.Exists(candidatePath))
            {
                return candidatePath;
            }

            candidatePath = ClientUtils.Instance.SpecialFolder_MelnotroSystemTemplates();

            candidatePath = Path.Combine(candidatePath, Path.GetFileName(path));

            if (File.Exists(candidatePath))
            {
                return candidatePath;
            }

            // If nothing is found, the stored path is returned, minus any leading backslash, and
            // the container's load reports the failure.
            return path;
        }


        public void SaveImageToFile(string fileName)
        {
            imageContainer.SaveToFile(fileName ?? string.Empty);
        }

        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            switch (schDataEvent.GetVersion())
            {
                case TFileFormatVersion.eFFV1:
                    // Called before loading, so it acts only on a picture that is already present;
                    // a successful LoadImage reshapes again.
                    ForceCornerPosition();

                    if (!DataObject.GetEmbedImage())
                    {
                        LoadImage(false);
                    }

                    break;

                case TFileFormatVersion.eFFV2:
                    bool keepAspect = DataObject.GetKeepAspect();
                    // Keep-aspect is turned off while loading so the rotated picture does not
                    // reshape the imported rectangle. Restoring it afterwards calls
                    // ForceCornerPosition once, with the final picture.
                    SetState_KeepAspect(value: false);

                    if (!DataObject.GetEmbedImage())
                    {
                        LoadImage(false, true);
                    }

                    SetState_KeepAspect(keepAspect);

                    break;
            }
        }

        public System.Drawing.Image GetImage()
        {
            return imageContainer.Picture;
        }
    }
}
