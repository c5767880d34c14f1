using rt_basic;
namespace Melnotro.Sch.DataModel.EngineObjects
{
    using Melnotro.Edp.Classes.StringParameters;
    using Melnotro.Sch.DataModel.EngineObjects.Utils;
    using Melnotro.Sch.DataModel.EngineObjects.Utils.SymbolData;
    using Melnotro.Sch.DataModel.Objects;
    using Melnotro.Sch.DataModel.Utils;
    using Basic;
    using System.Collections.Generic;

    using SCHInterfaces;

    using RT_Cache;
    using RT_ProductFeatureInterfaces;
    using RT_Workspace;
    using Rt_Schematic;

    /// <summary>
    /// Draws one IEEE logic symbol. Bounds come from the symbol type, location, orientation,
    /// mirroring and scale.
    /// </summary>
    public class SchSymbol : SchGraphicalObject, ISch_Symbol, ISymbol
    {
        /// <summary>
        /// The DataObject
        /// </summary>
        public SchDataSymbol DataObject => this.GetDataObject() as SchDataSymbol;

        /// <summary>
        /// Initializes a new instance of the <see cref="SchSymbol"/> class.
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="SchDataSymbol"/></param>
        protected SchSymbol(SchDataSymbol dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// The Create
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="SchDataSymbol"/></param>
        /// <returns>The <see cref="SchSymbol"/></returns>
        public static SchSymbol Create(SchDataSymbol dataObject)
        {
            var sch = new SchSymbol(dataObject);
            sch.Init();

            return sch;
        }

        /// <summary>
        /// The CreateInstance
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="object"/></param>
        /// <returns>The <see cref="SchBasicContainer"/></returns>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataSymbol);
        }

        /// <summary>
        /// The Init
        /// </summary>
        protected override void Init()
        {
            base.Init();
            this.SetState_Default(this.DefaultUnitSystem, true, this.CreatedByDataObject);
        }

        /// <summary>
        /// The GetState_ObjectId
        /// </summary>
        /// <returns>The <see cref="TObjectId"/></returns>
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eSymbol;
        }

        /// <summary>
        /// The SetFromParameters
        /// </summary>
        /// <param name="parameters">The parameters <see cref="Dictionary{string, string}" /></param>
        /// <returns>The <see cref="bool"/></returns>
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // A non-short-circuit | is used so every key is processed even after an earlier one
            // returns true.
            return base.SetFromParameters(parameters) |
                   parameters.Process("ScaleFactor", (int v) => this.DataObject.SetScaleFactor(v)) |
                   parameters.Process("Orientation", (int v) => this.DataObject.SetOrientation((TRotationBy90)v)) |
                   parameters.Process("Symbol", (int v) => this.DataObject.SetSymbol((TIeeeSymbol)v)) |
                   parameters.Process("IsMirrored", (bool v) => this.DataObject.SetIsMirrored(v)) |
                   parameters.Process("LineWidth", (int v) => this.DataObject.SetLineWidth((TSize)v));
        }

        /// <summary>
        /// The AddFieldsToHash
        /// </summary>
        /// <param name="parameters">The parameters<see cref="IList{string}"/></param>
        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);
            // These hash fields are compared against other objects, so adding or renaming one
            // changes the hash of every symbol.
            this.AddFieldToHash(parameters, "Orientation", this.DataObject.GetOrientation());
            this.AddFieldToHash(parameters, "Symbol", this.DataObject.GetSymbol());
            this.AddFieldToHash(parameters, "IsMirrored", this.DataObject.GetIsMirrored());
            this.AddFieldToHash(parameters, "LineWidth", this.DataObject.GetLineWidth());
            this.AddFieldToHash(parameters, "ScaleFactor", this.DataObject.GetScaleFactor());
        }

        /// <summary>
        /// The GetState_Text
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string GetState_Text()
        {
            return RtSchematicExt.GetStateString_IeeeSymbol(this.DataObject.GetSymbol());
        }

        /// <summary>
        /// The Mirror
        /// </summary>
        /// <param name="axisLocation">The axisLocation<see cref="TLocation"/></param>
        public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);
            // Each mirror toggles the flag, so mirroring twice restores the original state.
            this.DataObject.SetIsMirrored(!this.DataObject.GetIsMirrored());
        }

        /// <summary>
        /// The GetState_OwnBoundingRectangle
        /// </summary>
        /// <returns>The <see cref="TCoordRect"/></returns>
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            SymbolData symbolData = new SymbolData();

            // Bounds are computed again on every call; nothing is cached.
            TCoordRect result = symbolData.GetSymbolBoundingRectangle(this.GetState_Location(),
                this.GetState_Orientation(), this.GetState_IsMirrored(), this.GetState_Symbol(),
                this.GetState_ScaleFactor());

            return result;
        }

        /// <summary>
        /// The RotateBy90
        /// </summary>
        /// <param name="center">The center<see cref="TLocation"/></param>
        /// <param name="rotateBy">The rotateBy<see cref="TRotationBy90"/></param>
        public override void RotateBy90(TLocation center, TRotationBy90 rotateBy)
        {
            // Orientation is 0 to 3 quarter turns. For example, 3 + 2 = 5 wraps to 1. A single
            // subtraction is enough only while both operands are 0 to 3.
            int orientation = (int)this.DataObject.GetOrientation() + (int)rotateBy;
            if (orientation > 3)
            {
                orientation -= 4;
            }
            this.DataObject.SetOrientation((TRotationBy90)orientation);
            TLocation state_Location = this.GetState_Location();
            // The location also turns around the given center, so a symbol keeps its place within
            // a rotated group.
            state_Location = GeometryUtils.RotateLocation(center, rotateBy, state_Location);
            this.SetState_Location(state_Location);
        }

        /// <summary>
        /// The GetState_CenterLocation
        /// </summary>
        /// <returns>The <see cref="TLocation"/></returns>
        public override TLocation GetState_CenterLocation()
        {
            // The center is the anchor location, not the middle of the bounds.
            return this.GetState_Location();
        }

        /// <summary>
        /// The SetState_Orientation
        /// </summary>
        /// <param name="value">The value <see cref="TRotationBy90"/>
        /// </param>
        public void SetState_Orientation(TRotationBy90 value)
        {
            this.DataObject.SetOrientation(value);
        }

        /// <summary>
        /// The SetState_Symbol
        /// </summary>
        /// <param name="value">The value<see cref="TIeeeSymbol"/></param>
        public void SetState_Symbol(TIeeeSymbol value)
        {
            this.DataObject.SetSymbol(value);
        }

        /// <summary>
        /// The SetState_IsMirrored
        /// </summary>
        /// <param name="value">The value<see cref="bool"/></param>
        public void SetState_IsMirrored(bool value)
        {
            this.DataObject.SetIsMirrored(value);
        }

        /// <summary>
        /// The SetState_LineWidth
        /// </summary>
        /// <param name="value">The value <see cref="TSize"/>
        /// </param>
        public void SetState_LineWidth(TSize value)
        {
            this.DataObject.SetLineWidth(value);
        }

        /// <summary>
        /// The SetState_ScaleFactor
        /// </summary>
        /// <param name="value">The value<see cref="int"/></param>
        public void SetState_ScaleFactor(int value)
        {
            this.DataObject.SetScaleFactor(value);
        }

        /// <summary>
        /// The GetState_Orientation
        /// </summary>
        /// <returns>The <see cref="TRotationBy90"/></returns>
        public TRotationBy90 GetState_Orientation()
        {
            return this.DataObject.GetOrientation();
        }

        /// <summary>
        /// The GetState_Symbol
        /// </summary>
        /// <returns>The <see cref="TIeeeSymbol"/></returns>
        public TIeeeSymbol GetState_Symbol()
        {
            return this.DataObject.GetSymbol();
        }

        /// <summary>
        /// The GetState_IsMirrored
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool GetState_IsMirrored()
        {
            return this.DataObject.GetIsMirrored();
        }

        /// <summary>
        /// The GetState_LineWidth
        /// </summary>
        /// <returns>The <see cref="TSize"/></returns>
        public TSize GetState_LineWidth()
        {
            return this.DataObject.GetLineWidth();
        }

        /// <summary>
        /// The GetState_ScaleFactor
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        public int GetState_ScaleFactor()
        {
            return this.DataObject.GetScaleFactor();
        }
    }
}
