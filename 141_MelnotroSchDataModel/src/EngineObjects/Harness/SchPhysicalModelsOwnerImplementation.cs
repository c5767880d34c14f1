/*
 * A helper that a physical-models owner delegates to for building, replacing and removing the
 * graphical models attached to its image parameters. UpdatePhysicalModel reads the library path,
 * model name and view type from an image parameter. It generates either a rendered bitmap image or
 * a projected line view, swaps that in for the previous model and positions it.
 * RemovePhysicalModel detaches a model and passes the main-model role to another parameter. The
 * owner must also be a parametrized group, because parameters are enumerated and removed through
 * that cast.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Melnotro.Dxp.Interfaces.DMInterfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.DrawingUtils.Bitmaps;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.ImageCache;
using Melnotro.Sch.DataModel.Objects;
using Basic;
using EDP;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public sealed class SchPhysicalModelsOwnerImplementation
    {
        /// <summary>
        /// Set once at construction; all state lives on the owner and its parameters.
        /// </summary>
        private ISchPhysicalModelsOwner PhysicalModelOwner { get; }

        /// <summary>
        /// Cast of the owner; null when the owner is not an IParametrizedGroup, and most methods
        /// here dereference it.
        /// </summary>
        private IParametrizedGroup ParametrizedOwner => PhysicalModelOwner as IParametrizedGroup;

        public SchPhysicalModelsOwnerImplementation(ISchPhysicalModelsOwner physicalModelOwner)
        {
            PhysicalModelOwner = physicalModelOwner;
        }

        /// <summary>
        /// Returns false when the parameter is not an ISchImageParameter or has no model. Otherwise
        /// it removes the model and the parameter and returns true.
        /// </summary>
        public bool RemovePhysicalModel(ISch_ImageParameter imageParameter)
        {
            if (!(imageParameter is ISchImageParameter schImageParameter))
                return false;

            IGraphicalObject oldModel = schImageParameter.GetState_Model();
            if (oldModel == null)
                return false;

            // Captured before removal because both are needed after the parameter is gone.
            bool isMainModel = schImageParameter.GetState_IsMainModel();
            TLocation location = oldModel.GetState_Location();

            RemoveModel(imageParameter, oldModel);
            ParametrizedOwner.RemoveParameter(schImageParameter);

            if (isMainModel)
            {
                // The first remaining image parameter in iteration order becomes main and its
                // model moves to the old main location. If none remains, nothing is promoted, but
                // the cache is still reset.
                var oldMainImageParameter = SchIterator.GetObjects<SchImageParameter>(ParametrizedOwner).FirstOrDefault();
                oldMainImageParameter?.SetState_IsMainModel(true);
                oldMainImageParameter?.GetState_Model().MoveToXY(location.X, location.Y);

                PhysicalModelOwner.ResetMainPhysicalModelCache();
            }
            return true;
        }
        /// <summary>
        /// Returns null without changing anything when the parameter is not a SchImageParameter,
        /// lacks a library path or model name, has an unknown view type, or generation fails.
        /// Otherwise it returns the same parameter carrying the new model.
        /// </summary>
        public ISch_ImageParameter UpdatePhysicalModel(ISch_ImageParameter parameter, bool highlight)
        {
            if (!(parameter is SchImageParameter schImageParameter))
                return null;

            string libraryIdKey = schImageParameter.GetState_LibraryPath();
            string physicalModelName = schImageParameter.GetState_ModelName();
            TPhysicalModelViewType viewType = schImageParameter.GetState_ViewType();

            if (string.IsNullOrEmpty(libraryIdKey) || string.IsNullOrEmpty(physicalModelName))
                return null;

            TLocation parentLocation = ParametrizedOwner.GetState_Location();
            IGraphicalObject oldModel = schImageParameter.GetState_Model();

            // The previous model's stored orientation feeds into the new model's rotation; it is 0
            // when there is no previous model or it is of another type.
            TRotationBy90 oldModelRotation = TRotationBy90.eRotate0;
            if (oldModel is SchImage oldImageModel)
                oldModelRotation = oldImageModel.GetState_Orientation();
            else if (oldModel is SchLineView oldLineViewModel)
                oldModelRotation = oldLineViewModel.GetState_Orientation();

            IGraphicalObject model;
            switch (viewType)
            {
                case TPhysicalModelViewType.ePhysicalModelImage:
                    model = GeneratePhysicalView(schImageParameter, oldModelRotation, highlight);
                    break;
                case TPhysicalModelViewType.eLineView:
                    model = GenerateLineView(schImageParameter, oldModelRotation);
                    break;
                default:
                    return null;
            }

            if (model == null)
                return null;

            // A name is generated only when the parameter has none.
            if (string.IsNullOrEmpty(schImageParameter.GetState_Name()))
            {
                schImageParameter.SetState_Name(PhysicalModelUtils.GetPhysicalModelParameterName(ParametrizedOwner));
            }

            // The old center is saved before removal so that a non-main model can be regenerated
            // in place.
            TLocation? oldModelCenterPosition = null;
            if (oldModel != null)
            {
                oldModelCenterPosition = oldModel.GetState_CenterLocation();
                RemoveModel(parameter, oldModel);
            }

            schImageParameter.AddContainedObject(model);
            TLocation modelCenterLocation = model.GetState_CenterLocation();

            // A main model is centered on the owner's location. Example: owner at (1000, 2000) and
            // new model center at (300, 500) gives a move of (700, 1500).
            if (schImageParameter.GetState_IsMainModel())
            {
                int x = parentLocation.X - modelCenterLocation.X;
                int y = parentLocation.Y - modelCenterLocation.Y;
                model.MoveByXY(x, y);
            }
            else if (oldModelCenterPosition.HasValue)
            {
                int x = oldModelCenterPosition.Value.X - modelCenterLocation.X;
                int y = oldModelCenterPosition.Value.Y - modelCenterLocation.Y;
                model.MoveByXY(x, y);
            }
            else
            {
                // A new non-main model goes to the right of the main model's bounding box, offset
                // by 1000000, level with its bottom. If there is no main model, it stays where it
                // was generated.
                TCoordRect? mainPmBoundingRectangle = (PhysicalModelOwner.GetMainPhysicalModel() as ISchImageParameter)
                    ?.GetState_Model().GetState_OwnBoundingRectangle();

                if (mainPmBoundingRectangle != null)
                    model.MoveToXY(mainPmBoundingRectangle.Value.Right + 1000000, mainPmBoundingRectangle.Value.Bottom);
            }

            // Size is recomputed after the final move.
            model.SetState_xSizeySize();

            return schImageParameter;
        }

        /// <summary>
        /// Regenerates, without highlight, every image parameter that has a library path, a model
        /// name and a known managed state. The generators read that state's Value, so parameters
        /// where it is null are skipped.
        /// </summary>
        public void UpdateAfterRestore()
        {
            foreach (ISch_Parameter parameter in SchIterator.GetObjects<ISch_Parameter>(ParametrizedOwner))
            {
                if (!(parameter is SchImageParameter schImageParameter))
                    continue;

                if (string.IsNullOrEmpty(schImageParameter.GetState_LibraryPath()) ||
                    string.IsNullOrEmpty(schImageParameter.GetState_ModelName()))
                    continue;
                if (schImageParameter.GetState_IsModelManaged() != null)
                    UpdatePhysicalModel(schImageParameter, false);
            }
        }

        /// <summary>
        /// Fixes the parameter at 50 by 50 mm, converted with MMsToCoord, before rendering, so the
        /// render size does not depend on the previous model.
        /// </summary>
        private IGraphicalObject GeneratePhysicalView(SchImageParameter schImageParameter,
            TRotationBy90 oldRotation, bool highlight)
        {
            const double height = 50.0;
            const double width = 50.0;
            schImageParameter.SetState_Width(EDP.Utils.MMsToCoord(width));
            schImageParameter.SetState_Height(EDP.Utils.MMsToCoord(height));

            var mainPhysicalModel = schImageParameter.GetOwnerComponent();
            TRotationBy90 mainPhysicalModelOrientation =
                (TRotationBy90)(mainPhysicalModel?.GetState_Orientation() ?? 0);

            string libraryIdKey = schImageParameter.GetState_LibraryPath();
            string physicalModelName = schImageParameter.GetState_ModelName();
            bool? managedState = schImageParameter.GetState_IsModelManaged();
            TPhysicalModelViewSide viewSide = schImageParameter.GetState_ViewSide();

            TRotationBy90 rotation = schImageParameter.GetState_Rotation();
            double zoom = schImageParameter.GetState_Zoom();
            int width1 = schImageParameter.GetState_Width();
            int height1 = schImageParameter.GetState_Height();
            Guid guid = schImageParameter.GetState_ModelFileId();
            string hash = schImageParameter.GetState_McadModelHash();
            // For the main model, the stored rotation is rotated left by the owning component's
            // orientation; for any other model, by the previous model's orientation.
            rotation = rotation.RotateLeft(!schImageParameter.GetState_IsMainModel()
                ? oldRotation
                : mainPhysicalModelOrientation);

            // The division truncates before multiplying. Example: a width of 2,050,000 gives 20 *
            // 4 = 80.
            int x = width1 / 100000 * 4;
            int y = height1 / 100000 * 4;
            // Start at the parameter size and may be changed by the renderer through ref; the
            // final values become the image corner.
            int minorWidth = width1;
            int minorHeight = height1;
            Bitmap bitmap = PcbLibraryUtils.Create3DModelBitmap(libraryIdKey, physicalModelName,
                managedState.Value, viewSide, zoom,
                x, y, highlight, ref minorWidth, ref minorHeight, ref guid, ref hash);
            if (bitmap == null)
                return null;

            // The renderer may return a different file id and hash; they are written back only
            // when the id changed.
            if (schImageParameter.GetState_ModelFileId() != guid)
            {
                schImageParameter.SetState_ModelFileId(guid);
                schImageParameter.SetState_McadModelHash(hash);
            }

            PhysicalModelUtils.RotatePhysicalModel(bitmap, rotation);
            var image = (SchImage)ObjectsFactory.Instance.CreateObjectById(TObjectId.eImage);

            // The id comes from the owner document, or is a fresh GUID when there is no owner
            // document; it doubles as the image file name.
            string uniqueId = ParametrizedOwner.GetOwnerDocumentExt()?.GenerateUniqueID() ?? Guid.NewGuid().ToString();
            (image.DataObject as SchDataImage)?.SetOrientation(oldRotation);
            image.SetState_UniqueId(uniqueId);
            image.CopyPictureToSingleInstance(bitmap);
            image.SetState_EmbedImage(true);
            image.SetState_IsAccessible(false);
            // A 90 or 270 degree rotation swaps the sides. Example: minorWidth 300 and minorHeight
            // 200 at 90 degrees give the corner (200, 300).
            bool sidesSwapped = rotation.OneOf(TRotationBy90.eRotate90, TRotationBy90.eRotate270);
            var cPoint = new TLocation
            {
                X = sidesSwapped ? minorHeight : minorWidth,
                Y = sidesSwapped ? minorWidth : minorHeight
            };
            image.SetState_Corner(cPoint);
            image.SetState_FileName(uniqueId);
            return image;
        }

        /// <summary>
        /// Unlike the bitmap view, the parameter's width and height are taken from the rotated
        /// lines' bounding box rather than fixed beforehand.
        /// </summary>
        private IGraphicalObject GenerateLineView(SchImageParameter schImageParameter,
            TRotationBy90 oldRotation)
        {
            var mainPhysicalModel = schImageParameter.GetOwnerComponent();
            TRotationBy90 mainPhysicalModelOrientation =
                (TRotationBy90)(mainPhysicalModel?.GetState_Orientation() ?? 0);

            string libraryPath = schImageParameter.GetState_LibraryPath();
            string modelName = schImageParameter.GetState_ModelName();
            bool? isModelManaged = schImageParameter.GetState_IsModelManaged();
            TPhysicalModelViewSide viewSide = schImageParameter.GetState_ViewSide();
            TRotationBy90 rotation = schImageParameter.GetState_Rotation();
            double zoom = schImageParameter.GetState_Zoom();
            Guid guid = schImageParameter.GetState_ModelFileId();
            string hash = schImageParameter.GetState_McadModelHash();

            if (schImageParameter.GetState_IsMainModel())
            {
                rotation = rotation.RotateLeft(mainPhysicalModelOrientation);
            }
            else
            {
                rotation = rotation.RotateLeft(oldRotation);
            }

            List<TCoordRect> coordRects = PcbLibraryUtils.GetComponentProjectionLines(
                libraryPath, modelName, isModelManaged.Value, viewSide, zoom, ref guid, ref hash);

            if (coordRects == null)
                return null;

            // File id and hash are written back only when the projection call returned a different
            // id.
            if (schImageParameter.GetState_ModelFileId() != guid)
            {
                schImageParameter.SetState_ModelFileId(guid);
                schImageParameter.SetState_McadModelHash(hash);
            }

            var lineView = (SchLineView)ObjectsFactory.Instance.CreateObjectById(TObjectId.eLineView);
            lineView.SetState_Lines(coordRects);
            lineView.SetState_IsAccessible(false);

            // Rotates about its own center, so the later placement in UpdatePhysicalModel sets the
            // final position.
            lineView.RotateModel(lineView.GetState_CenterLocation(), rotation);

            var dataLineView = lineView.DataObject as SchDataLineView;
            if (dataLineView != null)
            {
                // Stores the previous orientation for the next regeneration, as the bitmap path
                // does.
                dataLineView.Orientation = oldRotation;
            }

            TCoordRect bounds = lineView.GetState_OwnBoundingRectangle();
            schImageParameter.SetState_Width(Math.Abs(bounds.x2 - bounds.x1));
            schImageParameter.SetState_Height(Math.Abs(bounds.y2 - bounds.y1));

            return lineView;
        }

        /// <summary>
        /// Detaches the model and, for an image, also evicts its entry from the image cache.
        /// </summary>
        private void RemoveModel(ISch_ImageParameter imageParameter, IGraphicalObject model)
        {
            imageParameter.RemoveSchObject(model as ISch_BasicContainer);

            if (model is SchImage image)
                ImageCache.ImageCache.Instance.RemoveImage(image.ImageId);
        }
    }
}
