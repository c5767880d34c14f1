/*
 * Wraps a SchDataParameterSet as a schematic object. Name, style and orientation are stored on the
 * data object, while the constraint-manager import flag lives on this wrapper and is copied to
 * clones. Instances are built by Create, which constructs the wrapper and then runs Init to apply
 * default state. Directive parameters rebuild the child parameters: existing ones are removed, one
 * parameter is chosen from the "Simulation Probe" or "ParameterSet" key, and the visible ones are
 * then laid out by OffsetParameters_Default. RotateBy90 turns the set and its non-parameter
 * children about a centre and then shifts the parameters to match. GetState_OwnBoundingRectangle
 * derives a box from orientation and style, with a fixed shape for differential pairs.
 */
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Freedoms;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Preferences.Base;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Custom.Services;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Document.OrderedTree;
using Melnotro.Sch.Interfaces.Editor;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Utils;
using Basic;
using Rt_Schematic;
using RT_SafeInterfaceList;
using RT_SchData;
using RT_SchDataModel;
using rt_basic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchParameterSet : SchParametrizedGroup, ISch_ParameterSet, IParameterSet
    {
        #region Fields
        /// <summary>
        /// Kept on the wrapper rather than the data object. CopyFieldsTo carries it to copies, and
        /// GetState_IsImportedToConstraintManager reads it from the original instead when there is
        /// one.
        /// </summary>
        private bool isImportedToConstraintManager;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the data object in its original type.
        /// This is type-safer than accessing the proxy DataObject
        /// and casting it to SchDataParameterSet.
        /// </summary>
        private SchDataParameterSet DataObject { get; }
        #endregion

        #region Ctor
        protected SchParameterSet(SchDataParameterSet dataObject) : base(dataObject)
        {
            // If the argument is null, base.DataObject is cast instead; if that is not a
            // SchDataParameterSet either, DataObject ends up null.
            DataObject = dataObject ?? base.DataObject as SchDataParameterSet;
        }

        /// <summary>
        /// Construction and Init are separate steps; Create runs both in that order, so a set built
        /// here already has its default state applied.
        /// </summary>
        public static SchParameterSet Create(SchDataParameterSet dataObject)
        {
            SchParameterSet container = new SchParameterSet(dataObject);
            container.Init();
            return container;
        }
        #endregion

        #region Init
        /// <summary>
        /// An argument of another type becomes null here, and the constructor then falls back to
        /// base.DataObject.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataParameterSet);
        }

        protected override void Init()
        {
            base.Init();
            // Passes true as isNewObject, and CreatedByDataObject as byDataObject, to the
            // defaulting step.
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);
            if (container is SchParameterSet parameterSet)
            {
                parameterSet.isImportedToConstraintManager = isImportedToConstraintManager;
            }
        }
        #endregion

        #region Directive
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The single | makes both calls run even when the base call already returned true. The
            // result is true if either of them reported a change.
            var result = base.SetFromParameters(parameters) |
                         parameters.Process("Name", DataObject.SetName);

            // Runs whatever result came back above, and does not affect the value returned.
            SetFromDirectiveParameters(parameters);
            return result;
        }

        protected virtual void SetFromDirectiveParameters(Dictionary<string, string> parameters)
        {
            // Clears every existing parameter first, so each branch below leaves the set with at
            // most the one parameter it adds.
            RemoveAllParameters();

            // Captured once so the new parameter starts at the set's own location, before
            // OffsetParameters_Default moves the visible parameters to their final spots.
            TLocation location = GetState_Location();

            // If Process reports the probe key as handled, the ParameterSet key is not examined at
            // all, even when the value was not "Probe" and nothing was added.
            bool handled = parameters.Process("Simulation Probe",
                (v) =>
                {
                    if ("Probe".Equals(v, StringComparison.OrdinalIgnoreCase))
                    {
                        // A probe set carries no name, only the single "Probe" parameter with its
                        // name hidden.
                        DataObject.SetName(string.Empty);

                        ISchParameter parameter = AddParameter(TParameterType.eParameterType_String, "Probe", v);

                        parameter.MoveToXY(location.X, location.Y);
                        parameter.SetState_ShowName(false);
                    }
                }
            );

            if (!handled)
            {
                // Captured by the lambda so the single move after Process applies to whichever
                // branch created it. It stays null for an unrecognised value, and then nothing is
                // moved.
                ISchParameter param = null;
                parameters.Process("ParameterSet",
                    (v) =>
                    {
                        if ("TestVectorIndex".Equals(v, StringComparison.OrdinalIgnoreCase))
                        {
                            DataObject.SetName("Test Vector");

                            // The parameter value is the incoming string as given, so input
                            // "testvectorindex" keeps that casing.
                            param = AddParameter(TParameterType.eParameterType_String, "Column", v);
                            param.SetState_ShowName(true);
                        }
                        else if ("Stimulus".Equals(v, StringComparison.OrdinalIgnoreCase))
                        {
                            DataObject.SetName("Simulation Stimulus");

                            param = AddParameter(TParameterType.eParameterType_String, "Stimulus", v);
                            param.SetState_ShowName(false);
                        }
                        else if ("PCBLayout".Equals(v, StringComparison.OrdinalIgnoreCase))
                        {
                            DataObject.SetName("PCB Rule");

                            param = AddParameter(TParameterType.eParameterType_String, "Rule", "Undefined");
                            param.SetState_ShowName(true);
                            
                            // An optional key. For example, PcbType "Width" sets the Rule
                            // parameter's text to "PcbType=Width" and its description to
                            // "Undefined"; without the key the text stays "Undefined".
                            parameters.Process("PcbType",
                                v1 =>
                                {
                                    string value = v1;
                                    param.SetState_Text("PcbType=" + value);
                                    param.SetState_Description("Undefined");
                                }
                                );
                        }
                        else if ("NetClass".Equals(v, StringComparison.OrdinalIgnoreCase))
                        {
                            DataObject.SetName("Net Class");

                            param = AddParameter(TParameterType.eParameterType_String, "ClassName", "Undefined");
                            param.SetState_ShowName(true);
                        }
                        else if ("DifferentialPair".Equals(v, StringComparison.OrdinalIgnoreCase))
                        {
                            // Used as the set's name when no DiffPairName key is present.
                            string dpName = "DefaultDiffPair";
                            parameters.Process("DiffPairName",
                                v2 =>
                                {
                                    dpName = v2;
                                });

                            DataObject.SetName(dpName);

                            param = AddParameter(TParameterType.eParameterType_String, "DifferentialPair", "True");
                            // Hidden, so OffsetParameters_Default leaves it where it is.
                            // IsDifferentialPair detects the set through this parameter's "True"
                            // text.
                            param.SetState_IsHidden(true);
                        }
                    });

                param?.MoveToXY(location.X, location.Y);
            }

            OffsetParameters_Default();
        }
        #endregion

        #region State
        /// <summary>
        /// Turns an absolute orientation into a relative quarter-turn count modulo 4. For example,
        /// current 3 and target 1 gives 4 - 3 + 1 = 2, while current 1 and target 3 gives 3 - 1 =
        /// 2.
        /// </summary>
        public void SetState_Orientation(TRotationBy90 value)
        {
            TRotationBy90 rotateBy;
            TRotationBy90 orientation = DataObject.GetOrientation();
            if (value >= orientation)
            {
                rotateBy = (TRotationBy90)(value - orientation);
            }
            else
            {
                rotateBy = (TRotationBy90)(4 - (int)orientation + (int)value);
            }

            // Rotates about the set's own location, so the location stays fixed and only the
            // orientation and children turn.
            RotateBy90(GetState_Location(), rotateBy);
        }

        public void SetState_Name(string value)
        {
            DataObject.SetName(value ?? string.Empty);
        }

        public void SetState_Style(TParameterSetStyle style)
        {
            DataObject.SetStyle(style);
        }

        /// <summary>
        /// For this object, text and name are the same value; GetState_Text reads the name back.
        /// </summary>
        public override void SetState_Text(string text)
        {
            DataObject.SetName(text ?? string.Empty);
        }

        /// <summary>
        /// Only this instance's field changes. If the set has an original, the getter keeps
        /// reporting the original's value.
        /// </summary>
        public void SetState_IsImportedToConstraintManager(bool value)
        {
            isImportedToConstraintManager = value;
        }

        public TRotationBy90 GetState_Orientation()
        {
            return DataObject.GetOrientation();
        }

        public string GetState_Name()
        {
            return DataObject.GetName();
        }

        public string GetState_DisplayString()
        {
            bool evaluateFormula = Preferences.Preferences.Instance.Get_ConvertSpecialStrings();
            return GetState_CalculatedValue(evaluateFormula);
        }

        /// <summary>
        /// Uses the owner document's evaluator when one exists, and a null result from it becomes
        /// "". Without an evaluator the raw name is used. An empty result is then replaced by the
        /// name if the ReplaceEmptyValueWithName preference is on; for example, an evaluator
        /// returning "" yields the name.
        /// </summary>
        private string GetState_CalculatedValue(bool evaluateFormula)
        {
            IParameterEvaluator parameterEvaluator = DocumentUtils.GetParameterEvaluator(GetOwnerDocumentExt());

            string calculatedValue;
            if (parameterEvaluator != null)
            {
                calculatedValue = parameterEvaluator.Evaluate(this, evaluateFormula) ?? string.Empty;
            }
            else
            {
                calculatedValue = DataObject.GetName();
            }

            string text = calculatedValue;
            if (string.IsNullOrEmpty(text) && Preferences.Preferences.Instance.Get_ReplaceEmptyValueWithName())
            {
                text = DataObject.GetName();
            }

            return text;
        }

        public TParameterSetStyle GetState_Style()
        {
            return DataObject.GetStyle();
        }

        public override string GetState_Text()
        {
            return DataObject.GetName();
        }

        public bool GetState_IsImportedToConstraintManager()
        {
            // An original, when it exists, takes precedence over this instance's own flag.
            if (GetState_Original() is SchParameterSet original)
            {
                return original.isImportedToConstraintManager;
            }

            return isImportedToConstraintManager;
        }

        /// <summary>
        /// Joins each parameter as Name=Text with ", " between entries. For example, parameters A=1
        /// and B=2 give "A=1, B=2", and an empty set gives "". List entries that are not
        /// ISchParameter are skipped.
        /// </summary>
        public string GetState_ParametersAsString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            SafeInterfaceList list = new SafeInterfaceList(null);
            GetState_AllParameters(list);

            int count = list.GetCount_ISafeInterfaceList();
            if (count != 0)
            {
                for (int i = 0; i < count - 1; i++)
                {
                    if (list.Get_ISafeInterfaceList(i) is ISchParameter schParameter)
                    {
                        builder.Append($"{schParameter.GetState_Name()}={schParameter.GetState_Text()}, ");
                    }
                }

                if (list.Get_ISafeInterfaceList(count - 1) is ISchParameter lastParameter)
                {
                    builder.Append($"{lastParameter.GetState_Name()}={lastParameter.GetState_Text()}");
                }
            }

            return builder.ToString();
        }

        public bool IsDifferentialPair()
        {
            ISchParameter schParameter = GetState_ParameterByName("DifferentialPair");
            // A set counts as a differential pair only if it has a parameter named
            // "DifferentialPair" whose text is "True", compared without regard to case.
            return schParameter != null && string.Equals(schParameter.GetState_Text(), "True", StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region Geometry
        /// <summary>
        /// The orientation is updated through RotateLeft, and the location is rotated about the
        /// centre. Non-parameter spatial children are rotated, while the parameters are only
        /// translated, so they keep their own orientation and are placed against the set's new box.
        /// </summary>
        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            TRotationBy90 orientation = DataObject.GetOrientation();
            DataObject.SetOrientation(orientation.RotateLeft(rotateBy));

            TLocation location = GetState_Location();
            location = GeometryUtils.RotateLocation(centerLocation, rotateBy, location);
            SetState_Location(location);

            // Copied into a new HashSet so removing eParameter does not alter the shared
            // RtSchematicExt.SpatialObjectsSet.
            var spatialObjects = new HashSet<TObjectId>(RtSchematicExt.SpatialObjectsSet);
            spatialObjects.Remove(TObjectId.eParameter);

            // Rotate all spatial objects except the parameters
            foreach (IGraphicalObject item in SchIterator.GetObjects<IGraphicalObject>(DataObject, TLookupDepth.eLookupContainer, spatialObjects))
            {
                item.RotateBy90(centerLocation, rotateBy);
            }

            // after rotating a parameter set, need to adjust the position of the parameter should be.
            TCoordRect oldBoundRegion = GetState_OwnBoundingRectangle();
            // -1 marks an edge that is not yet set, so the first child fills all four edges.
            TCoordRect newMinRegion = new TCoordRect
            {
                Left = -1,
                Right = -1,
                Top = -1,
                Bottom = -1,
            };

            int dx = 0;
            int dy = 0;
            // Includes the parameters, and builds the rectangle enclosing every child: the highest
            // Top, lowest Bottom, lowest Left and highest Right.
            foreach (IGraphicalObject item in SchIterator.GetObjects<IGraphicalObject>(this.DataObject, TLookupDepth.eLookupContainer, RtSchematicExt.SpatialObjectsSet))
            {
                TCoordRect itemRegion = item.GetState_OwnBoundingRectangle();
                if (itemRegion.Top > newMinRegion.Top || newMinRegion.Top == -1)
                {
                    newMinRegion.Top = itemRegion.Top;
                }

                if (itemRegion.Bottom < newMinRegion.Bottom || newMinRegion.Bottom == -1)
                {
                    newMinRegion.Bottom = itemRegion.Bottom;
                }

                if (itemRegion.Left < newMinRegion.Left || newMinRegion.Left == -1)
                {
                    newMinRegion.Left = itemRegion.Left;
                }

                if (itemRegion.Right > newMinRegion.Right || newMinRegion.Right == -1)
                {
                    newMinRegion.Right = itemRegion.Right;
                }
            }

            // dx aligns the children's left edge with the set's box. For eRotate90, the children's
            // bottom is placed 1200000 above the box top; otherwise their top is placed 1200000
            // below the box bottom. For example, box Bottom 0 and children Top 500000 give dy =
            // -1700000.
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate0:
                case TRotationBy90.eRotate180:
                case TRotationBy90.eRotate270:
                    {
                        dx = oldBoundRegion.Left - newMinRegion.Left;
                        dy = oldBoundRegion.Bottom - 1200000 - newMinRegion.Top;
                        break;
                    }

                case TRotationBy90.eRotate90:
                    {
                        dx = oldBoundRegion.Left - newMinRegion.Left;
                        dy = oldBoundRegion.Top + 1200000 - newMinRegion.Bottom;
                        break;
                    }
            }

            // Only parameters are shifted; the other children keep the position they got from the
            // rotation.
            foreach (ISchParameter item in SchIterator.GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupContainer, TObjectId.eParameter))
            {
                TLocation tmpLocation = item.GetState_Location();
                item.SetState_Location(new TLocation
                {
                    X = tmpLocation.X + dx,
                    Y = tmpLocation.Y + dy,
                });
            }
        }

        /// <summary>
        /// Picks a start point beside the set from its orientation and the width and height of its
        /// display string. Each visible parameter is then stacked downward, separated by its own
        /// height plus 200000. For example, with a text height of 1000000, the first parameter goes
        /// to dy - 1200000, and if its box is 1000000 high the next goes to dy - 2400000. Hidden
        /// parameters are not moved.
        /// </summary>
        public override void OffsetParameters_Default()
        {
            TLocation location = GetState_Location();

            IStringSizeCalculator stringSizeCalculator = IoCProvider.Resolve<IStringSizeCalculator>();
            TCoordRect boundRect = stringSizeCalculator.GetStringBounds(location, GetState_DisplayString(), 1);
            int width = boundRect.Right - boundRect.Left;
            // Top minus Bottom is positive here, so Y grows upward.
            int height = boundRect.Top - boundRect.Bottom;

            int dx = 0;
            int dy = 0;
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate0:
                    {
                        dx = location.X + 3200000;
                        dy = location.Y - height / 2;
                        break;
                    }

                case TRotationBy90.eRotate90:
                    {
                        dx = location.X + width / 2 + 400000;
                        dy = location.Y + height + 2400000;
                        break;
                    }

                case TRotationBy90.eRotate180:
                    {
                        dx = location.X - width - 1200000;
                        dy = location.Y - height / 2;
                        break;
                    }

                case TRotationBy90.eRotate270:
                    {
                        dx = location.X - width / 2 + 1000000;
                        dy = location.Y - height / 2 - 2200000;
                        break;
                    }
            }

            int offset = height + 200000;

            SafeInterfaceList list = new SafeInterfaceList(null);
            GetState_AllParameters(list);
            int count = list.GetCount_ISafeInterfaceList();
            for (int i = 0; i < count; i++)
            {
                if (list.Get_ISafeInterfaceList(i) is ISchParameter { } item && !item.GetState_IsHidden())
                {
                    item.MoveToXY(dx, dy - offset);
                    boundRect = item.GetState_OwnBoundingRectangle();
                    offset += boundRect.Top - boundRect.Bottom + 200000;
                }
            }
        }

        /// <summary>
        /// Without an owner document, the base rectangle is used. A differential pair gets a fixed
        /// box of about 2150000 by 1000000 laid out by orientation. Otherwise the style decides,
        /// and any style other than flying or global returns the default rectangle.
        /// </summary>
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            if (GetOwnerDocumentExt() == null)
            {
                return base.GetState_OwnBoundingRectangle();
            }

            TCoordRect result = default;
            TLocation location = GetState_Location();
            if (IsDifferentialPair())
            {
                switch (DataObject.GetOrientation())
                {
                    case TRotationBy90.eRotate0:
                        {
                            result.Left = location.X;
                            result.Bottom = location.Y;
                            result.Right = location.X + 2150000 + 100000;
                            result.Top = location.Y + 1000000;
                            break;
                        }

                    case TRotationBy90.eRotate90:
                        {
                            result.Left = location.X - 1000000;
                            result.Bottom = location.Y;
                            result.Right = location.X;
                            result.Top = location.Y + 2150000;
                            break;
                        }

                    case TRotationBy90.eRotate180:
                        {
                            result.Left = location.X - 2150000;
                            result.Bottom = location.Y - 1000000 - 100000;
                            result.Right = location.X;
                            result.Top = location.Y;
                            break;
                        }

                    case TRotationBy90.eRotate270:
                        {
                            result.Left = location.X;
                            result.Bottom = location.Y - 2150000 - 100000;
                            result.Right = location.X + 1000000 + 100000;
                            result.Top = location.Y;
                            break;
                        }
                }

                return result;
            }

            switch (DataObject.GetStyle())
            {
                // The symbol box is 2400000 by 1200000 from the location, and the text sits
                // 2000000 beyond it. The final result encloses both.
                case TParameterSetStyle.eStyleFlying:
                {
                    TLocation pos = default;
                    string txt = GetState_DisplayString();
                    IStringSizeCalculator stringSizeCalculator = IoCProvider.Resolve<IStringSizeCalculator>();
                    TCoordRect boundRect = stringSizeCalculator.GetStringBounds(location, txt, 1);
                    int width = boundRect.Right - boundRect.Left;
                    int height = boundRect.Top - boundRect.Bottom;

                    switch (DataObject.GetOrientation())
                    {
                        case TRotationBy90.eRotate0:
                            {
                                result.Top = location.Y + 600000;
                                result.Bottom = location.Y - 600000;
                                result.Right = location.X + 2400000;
                                result.Left = location.X;
                                pos.X = location.X + 2000000;
                                pos.Y = location.Y - height / 2;
                                break;
                            }

                        case TRotationBy90.eRotate90:
                            {
                                result.Top = location.Y + 2400000;
                                result.Bottom = location.Y;
                                result.Right = location.X + 600000;
                                result.Left = location.X - 600000;
                                pos.X = location.X - width / 2;
                                pos.Y = location.Y + 2000000 + 200000;
                                break;
                            }

                        case TRotationBy90.eRotate180:
                            {
                                result.Top = location.Y + 600000;
                                result.Bottom = location.Y - 600000;
                                result.Right = location.X;
                                result.Left = location.X - 2400000;
                                pos.X = location.X - 2000000 - width;
                                pos.Y = location.Y - height / 2;
                                break;
                            }

                        case TRotationBy90.eRotate270:
                            {
                                result.Top = location.Y;
                                result.Bottom = location.Y - 2400000;
                                result.Right = location.X + 600000;
                                result.Left = location.X - 600000;
                                pos.X = location.X - width / 2;
                                pos.Y = location.Y - 2000000 + 200000 - height;
                                break;
                            }
                    }

                    // The text is measured again at its placed position before being merged with
                    // the symbol box.
                    boundRect = stringSizeCalculator.GetStringBounds(pos, txt, 1);
                    result = GeometryUtils.EnclosingRectangle(boundRect, result);
                    break;
                }

                // Uses a fixed 800000 by 400000 box oriented with the set, with no text
                // measurement.
                case TParameterSetStyle.eStyleGlobal:
                {
                    switch (DataObject.GetOrientation())
                    {
                        case TRotationBy90.eRotate0:
                        {
                            result.Top = location.Y + 200000;
                            result.Bottom = location.Y - 200000;
                            result.Right = location.X + 800000;
                            result.Left = location.X;
                            break;
                        }

                        case TRotationBy90.eRotate90:
                        {
                            result.Top = location.Y + 800000;
                            result.Bottom = location.Y;
                            result.Right = location.X + 200000;
                            result.Left = location.X - 200000;
                            break;
                        }

                        case TRotationBy90.eRotate180:
                        {
                            result.Top = location.Y + 200000;
                            result.Bottom = location.Y - 200000;
                            result.Right = location.X;
                            result.Left = location.X - 800000;
                            break;
                        }

                        case TRotationBy90.eRotate270:
                        {
                            result.Top = location.Y;
                            result.Bottom = location.Y - 800000;
                            result.Right = location.X + 200000;
                            result.Left = location.X - 200000;
                            break;
                        }
                    }

                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// A set is identified by its name.
        /// </summary>
        public override string GetState_IdentifierString()
        {
            return DataObject.GetName();
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eParameterSet;
        }
        #endregion

        #region Iteral support
        /// <summary>
        /// Incrementing leaves a parameter set unchanged.
        /// </summary>
        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {}
        #endregion
    }
}
