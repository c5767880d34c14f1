/*
 * Represents a schematic parameter that stands for a graphical model, an image or a line view,
 * reached as the owner of its data object's model. Bounding rectangle, rotation and orientation
 * calls are forwarded to that model. View, size, zoom, rotation and model-file fields are kept on
 * SchDataImageParameter, while library path, model name and the managed flag are held only in this
 * object's fields and carried to copies by CopyFieldsTo. Before export the data object is
 * re-serialized through PhysicalModelUtils. SaveModelToFile turns the cached model text into a
 * Parasolid file through the OCC proxy.
 */
using OccProxy;
using System;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.FileCaching;
using Melnotro.Sch.DataModel.Objects;
using NLog;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
using Basic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchImageParameter : SchParameter, ISch_ImageParameter, ISchImageParameter
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private SchDataImageParameter DataObject { get; }

        public SchImageParameter(SchDataImageParameter dataObject) : base(dataObject)
        {
            // A null argument falls back to the base data object, which gives null if that object
            // is not a SchDataImageParameter.
            DataObject = dataObject ?? base.DataObject as SchDataImageParameter;
        }

        public static SchImageParameter Create(SchDataImageParameter dataObject)
        {
            var schImageParameter = new SchImageParameter(dataObject);
            schImageParameter.Init();
            return schImageParameter;
        }


        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eImageParameter;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataImageParameter);
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);

            if (container is SchImageParameter schImageParameter)
            {
                // Null values are not copied, so the target keeps its own; the managed check calls
                // the public bool? overload, so an unset flag stays unset.
                if (GetState_LibraryPath() != null)
                {
                    schImageParameter.SetState_LibraryPath(GetState_LibraryPath());
                }

                if (GetState_ModelName() != null)
                {
                    schImageParameter.SetState_ModelName(GetState_ModelName());
                }

                if (GetState_IsModelManaged() != null)
                {
                    schImageParameter.SetState_IsModelManaged(GetState_IsModelManaged());
                }
            }
        }

        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            // Uses the model's rectangle when a model exists, otherwise the parameter's own.
            TCoordRect? result = GetState_Model()?.GetState_OwnBoundingRectangle();
            return result ?? base.GetState_OwnBoundingRectangle();
        }

        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            // Assumes a model is present; a null model from GetState_Model makes this call throw.
            GetState_Model().RotateBy90(centerLocation, rotateBy);
        }

        /// <summary>
        /// Turns the requested absolute orientation into a relative step (target minus current, via
        /// Subtract) applied about the model's centre. Models that are neither images nor line
        /// views are left unchanged.
        /// </summary>
        public override void SetState_Orientation(TRotationBy90 value)
        {
            var model = GetState_Model();
            if (model is SchImage image)
            {
                var centerLocation = image.GetState_CenterLocation();
                var orientation = image.GetState_Orientation();
                image.RotateBy90(centerLocation, value.Subtract(orientation));
            }
            else
            {
                if (model is SchLineView lineView)
                {
                    var centerLocation = lineView.GetState_CenterLocation();
                    var orientation = lineView.GetState_Orientation();
                    lineView.RotateBy90(centerLocation, value.Subtract(orientation));
                }
            }
        }

        public IGraphicalObject GetState_Model()
        {
            var model = DataObject.GetModel();
            // Null when there is no model or its owner is not an IGraphicalObject.
            return ((ISchDataObject)model)?.GetOwner() as IGraphicalObject;
        }

        public override void HandleBeforeExportEvent(Events.Interfaces.ISchDataImportExportEvent schDataEvent)
        {
            base.HandleBeforeExportEvent(schDataEvent);

            Melnotro.Sch.DataModel.EngineObjects.Utils.PhysicalModelUtils.SerializeImageParametersAndSetDataObject(DataObject);
        }

        private string libraryPath;

        public string GetState_LibraryPath()
        {
            return libraryPath;
        }

        public void SetState_LibraryPath(string value)
        {
            libraryPath = value;
        }

        private string modelName;

        public string GetState_ModelName()
        {
            return modelName;
        }

        public void SetState_ModelName(string value)
        {
            modelName = value;
        }

        /// <summary>
        /// Nullable so that "never set" differs from false; the interface getter reports an unset
        /// flag as false.
        /// </summary>
        private bool? isModelManaged;

        bool ISchImageParameter.GetState_IsModelManaged()
        {
            return isModelManaged.GetValueOrDefault();
        }

        public void SetState_IsModelManaged(bool value)
        {
            isModelManaged = value;
        }

        public bool? GetState_IsModelManaged()
        {
            return isModelManaged;
        }

        public void SetState_IsModelManaged(bool? value)
        {
            isModelManaged = value;
        }
        
        public SCHInterfaces.TPhysicalModelViewType GetState_ViewType()
        {
            return DataObject.ViewType;
        }

        public void SetState_ViewType(SCHInterfaces.TPhysicalModelViewType value)
        {
            DataObject.ViewType = value;
        }

        public string GetState_ViewName()
        {
            return DataObject.ViewName;
        }

        public void SetState_ViewName(string value)
        {
            DataObject.ViewName = value;
        }

        public SCHInterfaces.TPhysicalModelViewSide GetState_ViewSide()
        {
            return DataObject.ViewSide;
        }


        public void SetState_ViewSide(SCHInterfaces.TPhysicalModelViewSide value)
        {
            DataObject.ViewSide = value;
        }

        public Rt_Schematic.TRotationBy90 GetState_Rotation()
        {
            return DataObject.Rotation;
        }

        public void SetState_Rotation(Rt_Schematic.TRotationBy90 value)
        {
            // After storing the rotation, the model's own orientation is reset to eRotate0, so the
            // rotation is carried only by the parameter. Other model types are left unchanged.
            DataObject.Rotation = value;
            var model = DataObject.GetModel();
            switch (model)
            {
                case Melnotro.Sch.Interfaces.Objects.ISchDataImage dataImage:
                    dataImage.SetOrientation(Rt_Schematic.TRotationBy90.eRotate0);
                    break;
                case Melnotro.Sch.Interfaces.Objects.ISchDataLineView lineView:
                    lineView.Orientation = Rt_Schematic.TRotationBy90.eRotate0;
                    break;
            }
        }

        public double GetState_Zoom()
        {
            return DataObject.Zoom;
        }

        public void SetState_Zoom(double value)
        {
            DataObject.Zoom = value;
        }

        public int GetState_Width()
        {
            return DataObject.Width;
        }

        public void SetState_Width(int value)
        {
            DataObject.Width = value;
        }

        public int GetState_Height()
        {
            return DataObject.Height;
        }

        public void SetState_Height(int value)
        {
            DataObject.Height = value;
        }

        public bool GetState_KeepAspectRatio()
        {
            return DataObject.KeepAspectRatio;
        }

        public void SetState_KeepAspectRatio(bool value)
        {
            DataObject.KeepAspectRatio = value;
        }

        public string GetState_AssociatedPartUniqueId()
        {
            return DataObject.AssociatedPartUniqueId;
        }

        public void SetState_AssociatedPartUniqueId(string value)
        {
            DataObject.AssociatedPartUniqueId = value;
        }

        public Guid GetState_ModelFileId()
        {
            return DataObject.ModelFileId;
        }

        public void SetState_ModelFileId(Guid value)
        {
            DataObject.ModelFileId = value;
        }

        public bool GetState_IsMainModel()
        {
            return DataObject.IsMainModel;
        }

        public void SetState_IsMainModel(bool value)
        {
            DataObject.IsMainModel = value;
        }

        public string GetState_McadModelHash()
        {
            return DataObject.McadModelHash;
        }

        public string SetState_McadModelHash(string value)
        {
            // Returns the value just assigned.
            return DataObject.McadModelHash = value;
        }

        /// <summary>
        /// Only names ending in ".x_t" are accepted, and the check is case-sensitive. A missing
        /// cache entry for ModelFileId also returns false.
        /// </summary>
        public bool SaveModelToFile(string filePath)
        {
            if (!filePath.EndsWith(".x_t"))
            {
                return false;
            }

            var modelFileId = GetState_ModelFileId();

            using (var cachedFile = FileCache.Instance.GetUncompressedFileByGuid(modelFileId))
            {
                if (cachedFile == null)
                    return false;

                string tempFile = System.IO.Path.GetTempFileName();
                // The temporary name gets a .step extension before the cached text is written
                // there. The finally block deletes that path whether or not the conversion
                // succeeds.
                tempFile = System.IO.Path.ChangeExtension(tempFile, ".step");

                try
                {
                    // The OCC path is set before the OCC document is created.
                    Melnotro.Sch.DataModel.Utils.OCCProjection.SetOCCPath();
                    
                    System.IO.File.WriteAllText(tempFile, cachedFile.UncompressedFile);

                    OCCDocument document = new OCCDocument();
                    document.LoadFromStep(tempFile);
                    document.ExportToParasolid(filePath);
                }
                catch (System.Exception e)
                {
                    // Any failure while writing, loading or exporting is logged and reported as
                    // false; true is returned only after the export returns.
                    Logger.Error(e);
                    return false;
                }
                finally
                {
                    System.IO.File.Delete(tempFile);
                }
                
                return true;
            }
        }
    }
}
