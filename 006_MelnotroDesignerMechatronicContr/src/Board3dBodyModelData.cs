/*
 * Describes one 3D body model file attached to a board and classifies it by its file extension.
 * ModelType is the single source of that classification: IsDecalModel, IsCopperModel, IsComponent
 * and CompatibleWith all call it, so changing ModelFileExtension changes every answer at once.
 * Clone builds a new instance and sets each property from this one.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class Board3dBodyModelData : ICloneable
    {
        /// <summary>
        /// Callback that is handed a target file path; Clone passes the same delegate instance to
        /// the copy.
        /// </summary>
        public delegate void FileSaveMethod(string filePathName); 

        public string ModelFilePath { get; set; }        
        public string ModelFileHash { get; set; }
        public string ModelDisplayName { get; set; }
        public string ModelFileExtension { get; set; }
        public string ModelIdOnServer { get; set; }
        public string LocalTestFileName { get; set; }
        public FileSaveMethod ModelSaveMethod { get; set; }
        public string ModelNetName { get; set; }
        public string ModelPartName { get; set; }
        public uint? Color { get; set; }
        public float? Opacity { get; set; }
        public bool IsEcadProvidesRaw3dModel { get; set; }

        public bool IsDecalModel()
        {
            return (ModelType() == BoardBodyModelType.PNG) || (ModelType() == BoardBodyModelType.SVG);
        }

        public bool IsCopperModel()
        {
            return ModelType() == BoardBodyModelType.SVG;
        }

        /// <summary>
        /// SVG models accept any other model, PNG models accept PNG or SVG, and every other type
        /// needs an exact type match. The check is therefore not symmetric: a STEP model tested
        /// against an SVG one gives false, while the SVG tested against the STEP gives true. A null
        /// otherModel throws unless this model is SVG.
        /// </summary>
        public bool CompatibleWith(Board3dBodyModelData otherModel)
        {
            switch (ModelType())
            {
                case BoardBodyModelType.PNG:
                    return (otherModel.ModelType() == BoardBodyModelType.PNG) ||
                        (otherModel.ModelType() == BoardBodyModelType.SVG);
                case BoardBodyModelType.SVG:
                    return true;
                default:
                    return otherModel.ModelType() == ModelType();
            }
        }

        /// <summary>
        /// Tests the lowercased end of the extension, so ".PNG", "png" and "image.png" all give
        /// PNG, and "STEP" or ".stp" give STEP. A null or empty extension gives Unknown, and any
        /// other non-empty text falls through to X_T.
        /// </summary>
        public BoardBodyModelType ModelType()
        {
            if (string.IsNullOrEmpty(ModelFileExtension))
            {
                return BoardBodyModelType.Unknown;
            }

            string extension = ModelFileExtension.ToLower();
            if (extension.EndsWith("png"))
            {
                return BoardBodyModelType.PNG;
            }
            if (extension.EndsWith("svg"))
            {
                return BoardBodyModelType.SVG;
            }
            if (extension.EndsWith("stp") || extension.EndsWith("step"))
            {
                return BoardBodyModelType.STEP;
            }
            // a default option (X_T + the rest) hides some bugs that are harder tor track, so let it be

            return BoardBodyModelType.X_T;
        }

        /// <summary>
        /// True for STEP and X_T, so any unrecognized non-empty extension also counts as a
        /// component.
        /// </summary>
        public bool IsComponent
        {
            get
            {
                var type = ModelType();
                return ((type == BoardBodyModelType.STEP) ||
                    (type == BoardBodyModelType.X_T));
            }
        }

        public object Clone()
        {
            return new Board3dBodyModelData()
            {
                ModelFilePath = ModelFilePath,
                ModelFileHash = ModelFileHash,
                ModelIdOnServer = ModelIdOnServer,
                ModelDisplayName = ModelDisplayName,
                LocalTestFileName = LocalTestFileName,
                ModelFileExtension = ModelFileExtension,
                ModelSaveMethod = ModelSaveMethod,
                ModelNetName = ModelNetName,
                ModelPartName = ModelPartName,
                IsEcadProvidesRaw3dModel = IsEcadProvidesRaw3dModel,
                Color = Color,
                Opacity = Opacity
            };
        }
    }
}
