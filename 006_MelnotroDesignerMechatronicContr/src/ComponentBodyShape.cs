using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class ComponentBodyShape : ICloneable
    {
        #region Properties

        public GeometricShape Shape { get; set; }

        public int Height { get; set; }

        public int StandoffHeight { get; set; }

        public Board3dBodyModelData ModelData { get; set; }

        public bool IsHidden { get; set; }

        /// <remarks>
        /// It means that the ECAD tool does not put a body there.
        /// </remarks>
        public bool IsBodylessOnEcad { get; set; }

        /// <summary>
        /// How the body's model is recognised: by the hash of its model file when one is known.
        /// </summary>
        public BodyShapeModelType ModelType =>
            string.IsNullOrEmpty(ModelData?.ModelFileHash) ? BodyShapeModelType.None : BodyShapeModelType.ByHash;

        #endregion

        #region Interface ICloneable

        public object Clone()
        {
            // Shape and ModelData are cloned when present, so the copy does not share them with
            // the original.
            return new ComponentBodyShape
            {
                Shape = (Shape == null) ? null : (GeometricShape)Shape.Clone(),
                Height = Height,
                StandoffHeight = StandoffHeight,
                ModelData = (ModelData == null) ? null : ModelData.Clone() as Board3dBodyModelData,
                IsBodylessOnEcad = IsBodylessOnEcad,
                IsHidden = IsHidden
            };
        }

        #endregion
    }
}
