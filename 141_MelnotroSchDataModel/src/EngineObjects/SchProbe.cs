using System;
using System.Collections.Generic;

using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Base.Utils;
using Basic;

using RT_SchDataModel;

using Rt_Schematic;

using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Wraps a probe data object. Its display texts are child parameters, found by name and created
    /// on first access, and they are shifted as a group when the probe rotates.
    /// </summary>
    public class SchProbe : SchParameterSet, ISch_Probe, IProbe
    {

        #region Constructors
        /// <summary>DO NOT use directly. Method for internal usage. Use method <see cref = "Create(SchDataProbe)"/> instead.</summary>
        protected SchProbe(SchDataProbe dataObject) : base(dataObject)
        {
        }

        #endregion

        #region Create
        /// <summary>Method for internal usage. DO NOT use directly.</summary>
        /// <param name="dataObject">the rtschdatamodel object to wrap</param>
        public static new SchProbe Create(SchDataProbe dataObject)
        {
            // Init must run after construction and before the wrapper is used, so every instance
            // comes from Create rather than the constructor.
            var o = new SchProbe(dataObject);
            o.Init();
            return o;
        }
        #endregion

        #region Property region

        /// <remarks>Data Object is special for Sch Objects, it contains the embedded underlying data of the object in the Sch Data Model.
        /// This property should always return the same instance as GetData_Object().</remarks>
        public SchDataProbe DataObject
        {
            get
            {
                return GetDataObject() as SchDataProbe;
            }
        }
        #endregion

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataProbe);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eProbe;
        }

        /// <summary>
        /// Returns the value display parameter, creating it on first call. Once created, later
        /// calls find it by name, so repeated calls do not add duplicates.
        /// </summary>
        public ISchParameter GetState_ValueDisplay()
        {
            var param = GetValueDisplayParameter();

            // Creation adds the parameter to the probe first, then sets its state. The location is
            // the right and bottom edges of the probe's own rectangle.
            if (param == null)
            {
                param = SchParameter.Create();
                AddContainedObject(param);

                var coordRect = GetState_OwnBoundingRectangle();
                var location = new TLocation
                {
                    X = coordRect.Right,
                    Y = coordRect.Bottom
                };
                param.SetState_Color(255);
                param.SetState_Name("ProbeValueDisplay");
                param.SetState_Text(string.Empty);
                param.SetState_ShowName(false);
                param.SetState_AllowLibrarySynchronize(false);
                param.SetState_AllowDatabaseSynchronize(false);
                param.SetState_ReadOnlyState(TParameter_ReadOnlyState.eParameter_ReadOnlyState_FormattedValue);
                param.SetState_Location(location);
                param.SetState_IsHidden(false);
            }

            return param;
        }

        /// <summary>
        /// Returns the probe name parameter, creating it hidden with the text "Empty Probe" at the
        /// rectangle's left and top edges if it does not exist yet.
        /// </summary>
        public ISchParameter GetState_ProbeName()
        {
            var param = GetProbeNameParameter();

            if (param == null)
            {
                param = SchParameter.Create();
                AddContainedObject(param);

                var coordRect = GetState_OwnBoundingRectangle();
                var location = new TLocation
                {
                    X = coordRect.Left,
                    Y = coordRect.Top
                };
                param.SetState_Color(GetState_Color());
                param.SetState_Name("ProbeName");
                param.SetState_Text("Empty Probe");
                param.SetState_ShowName(false);
                param.SetState_AllowLibrarySynchronize(false);
                param.SetState_AllowDatabaseSynchronize(false);
                param.SetState_ReadOnlyState(TParameter_ReadOnlyState.eParameter_ReadOnlyState_FormattedValue);
                param.SetState_Justification(TTextJustification.eJustify_BottomLeft);
                param.SetState_Location(location);
                param.SetState_IsHidden(true);
            }

            return param;
        }

        /// <summary>
        /// Same pattern as the probe name parameter, but the custom name starts with empty text.
        /// </summary>
        public ISchParameter GetState_ProbeCustomName()
        {
            var param = GetProbeCustomNameParameter();

            if (param == null)
            {
                param = SchParameter.Create();
                AddContainedObject(param);

                var coordRect = GetState_OwnBoundingRectangle();
                var location = new TLocation
                {
                    X = coordRect.Left,
                    Y = coordRect.Top
                };
                param.SetState_Color(GetState_Color());
                param.SetState_Name("ProbeCustomName");
                param.SetState_Text(string.Empty);
                param.SetState_ShowName(false);
                param.SetState_AllowLibrarySynchronize(false);
                param.SetState_AllowDatabaseSynchronize(false);
                param.SetState_ReadOnlyState(TParameter_ReadOnlyState.eParameter_ReadOnlyState_FormattedValue);
                param.SetState_Justification(TTextJustification.eJustify_BottomLeft);
                param.SetState_Location(location);
                param.SetState_IsHidden(true);
            }

            return param;
        }

        /// <summary>
        /// The names compared here are the ones SetFromDirectiveParameters assigns, with spaces.
        /// The parameter names, without spaces, are different strings.
        /// </summary>
        public bool IsInstrumentProbe()
        {
            return "Instrument Probe".Equals(GetState_Name(), StringComparison.OrdinalIgnoreCase);
        }

        public bool IsSimulationProbe()
        {
            return "Simulation Probe".Equals(GetState_Name(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The help topic depends on whether a parameter named "InstrumentProbe" is present, not on
        /// the probe's name.
        /// </summary>
        public override String GetState_ContextHelpTopicName()
        {
            return GetState_ParameterByName("InstrumentProbe") != null
                ? "InstrumentProbe"
                : base.GetState_ContextHelpTopicName();
        }

        /// <summary>
        /// The box is anchored at the location, which is the tip, and extends away from it
        /// according to orientation. For example, at eRotate0 with the location at (0,0), it covers
        /// X 0..1000000 and Y 0..1000000.
        /// </summary>
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            var result = new TCoordRect();
            var location = GetState_Location();
            switch (GetState_Orientation())
            {
                case TRotationBy90.eRotate0:
                    result.Top = location.Y + 1000000;
                    result.Bottom = location.Y;
                    result.Right = location.X + 1000000;
                    result.Left = location.X;
                    break;
                case TRotationBy90.eRotate90:
                    result.Top = location.Y + 1000000;
                    result.Bottom = location.Y;
                    result.Right = location.X;
                    result.Left = location.X - 1000000;
                    break;
                case TRotationBy90.eRotate180:
                    result.Top = location.Y;
                    // This case extends 1000000 below the tip, like the other orientations.
                    result.Bottom = location.Y - 1000000;
                    result.Right = location.X;
                    result.Left = location.X - 1000000;
                    break;
                case TRotationBy90.eRotate270:
                    result.Top = location.Y;
                    result.Bottom = location.Y - 1000000;
                    result.Right = location.X + 1000000;
                    result.Left = location.X;
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for probe orientation: {GetState_Orientation()}");
            }

            return result;
        }

        /// <summary>
        /// Rotation steps are 0 to 3. Adding the step and wrapping once keeps the result in range.
        /// For example, eRotate270 (3) plus eRotate180 (2) gives 5, which wraps to 1 (eRotate90).
        /// </summary>
        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            var orientation = (int) DataObject.GetOrientation() + (int) rotateBy;
            if (orientation > 3)
            {
                orientation -= 4;
            }

            DataObject.SetOrientation((TRotationBy90) orientation);

            //The location of the probe's is the naked tip (the location that is connected to the net), need to rotate this.
            var modifyLocation = GetState_Location();
            modifyLocation = GeometryUtils.RotateLocation(centerLocation, rotateBy, modifyLocation);
            SetState_Location(modifyLocation);

            // Parameters are left out of the generic rotation so they keep an upright layout. They
            // are re-placed below by shifting them as a whole group.
            var includedObjTypes = new HashSet<TObjectId>(RtSchematicExt.SpatialObjectsSet);
            includedObjTypes.Remove(TObjectId.eParameter);
            foreach (var obj in SchIterator.GetObjects<IGraphicalObject>(DataObject, TLookupDepth.eLookupFirstLevel, includedObjTypes))
            {
                obj.RotateBy90(centerLocation, rotateBy);
            }

            //recalculate the bounding rect of all the parameters
            var boundingRect = new TCoordRect
            {
                Left = -1,
                Right = -1,
                Top = -1,
                Bottom = -1
            };
            foreach (var param in SchIterator.GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
            {
                if (!param.GetState_IsHidden())
                {
                    TCoordRect paramBoundingRect = param.GetState_OwnBoundingRectangle();
                    if (boundingRect.Left == -1 || paramBoundingRect.Left < boundingRect.Left)
                        boundingRect.Left = paramBoundingRect.Left;
                    if (boundingRect.Right == -1 || paramBoundingRect.Right > boundingRect.Right)
                        boundingRect.Right = paramBoundingRect.Right;
                    // Top takes the maximum and Bottom the minimum, matching the Y-up use in
                    // GetState_OwnBoundingRectangle.
                    if (boundingRect.Top == -1 || paramBoundingRect.Top > boundingRect.Top)
                        boundingRect.Top = paramBoundingRect.Top;
                    if (boundingRect.Bottom == -1 || paramBoundingRect.Bottom < boundingRect.Bottom)
                        boundingRect.Bottom = paramBoundingRect.Bottom;
                }
            }

            //Change the location of the parameters to offset the location of the probe's displayNames as well as value

            int deltaX;
            int deltaY;
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate0:
                    deltaX = modifyLocation.X + 1000000 - boundingRect.Left;
                    deltaY = modifyLocation.Y + 1000000 - boundingRect.Bottom;
                    break;
                case TRotationBy90.eRotate90:
                    deltaX = modifyLocation.X - 1000000 - boundingRect.Right;
                    deltaY = modifyLocation.Y + 1000000 - boundingRect.Bottom;
                    break;
                case TRotationBy90.eRotate180:
                    deltaX = modifyLocation.X - 1000000 - boundingRect.Right;
                    deltaY = modifyLocation.Y - 1000000 - boundingRect.Top;
                    break;
                case TRotationBy90.eRotate270:
                    deltaX = modifyLocation.X + 1000000 - boundingRect.Left;
                    deltaY = modifyLocation.Y - 1000000 - boundingRect.Top;
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for probe orientation: {DataObject.GetOrientation()}");
            }

            // All parameters are shifted here, hidden ones too, although only visible ones were
            // used to build the combined box.
            foreach (var param in SchIterator.GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
            {
                var location = param.GetState_Location();
                param.SetState_Location(new TLocation
                {
                    X = location.X + deltaX,
                    Y = location.Y + deltaY
                });
            }
        }

        /// <summary>
        /// Setting the location goes through MoveByXY using the difference from the current
        /// location, so contained objects move with the probe instead of only the anchor changing.
        /// </summary>
        public override void SetState_Location(TLocation location)
        {
            var value = DataObject.GetLocation();
            var deltaX = location.X - value.X;
            var deltaY = location.Y - value.Y;
            MoveByXY(deltaX, deltaY);
        }

        /// <summary>
        /// Directive parameters rebuild the probe from scratch: all existing parameters are removed
        /// first. The base handler runs only when no "ProbeType" entry was processed.
        /// </summary>
        protected override void SetFromDirectiveParameters(Dictionary<string, string> parameters)
        {
            RemoveAllParameters();
            var location = GetState_Location();

            if (!ParameterUtils.Process(parameters, "ProbeType", v =>
            {
                if ("InstrumentProbe".Equals(v, StringComparison.OrdinalIgnoreCase))
                {
                    SetState_Name("Instrument Probe");
                    var netNameParam = AddParameter(TParameterType.eParameterType_String, "InstrumentProbe", "NetName");
                    // The net name label sits 1000000 above the tip, whatever the orientation.
                    netNameParam.MoveToXY(location.X, location.Y + 1000000);
                    netNameParam.SetState_ShowName(false);
                    netNameParam.SetState_IsHidden(false);
                    netNameParam.SetState_Color(255);
                    netNameParam.SetState_ReadOnlyState(TParameter_ReadOnlyState.eParameter_ReadOnlyState_Format);
                }
                else if ("SimulationProbe".Equals(v, StringComparison.OrdinalIgnoreCase))
                {
                    SetState_Name("Simulation Probe");
                    SetState_Color(0x808080);
                    // Voltage ("V") is the default when MeasurementType is absent or not
                    // recognised.
                    var parameterSimulationProbeValue = "V";
                    ParameterUtils.Process(parameters, "MeasurementType", v1 =>
                    {
                        if ("VoltageDiff".Equals(v1, StringComparison.OrdinalIgnoreCase))
                        {
                            parameterSimulationProbeValue = "VD+";
                        }
                        else if ("Current".Equals(v1, StringComparison.OrdinalIgnoreCase))
                        {
                            parameterSimulationProbeValue = "I";
                        }
                        else if ("Power".Equals(v1, StringComparison.OrdinalIgnoreCase))
                        {
                            parameterSimulationProbeValue = "P";
                        }
                    });
                    var simulationProbeValueParam = AddParameter(TParameterType.eParameterType_String, "SimulationProbe", parameterSimulationProbeValue);
                    simulationProbeValueParam.SetState_ShowName(false);
                    simulationProbeValueParam.SetState_IsHidden(false);
                    simulationProbeValueParam.SetState_Color(255);
                    simulationProbeValueParam.SetState_ReadOnlyState(TParameter_ReadOnlyState.eParameter_ReadOnlyState_FormattedValue);

                    // The text size is needed so that, when the label lies left of or below the
                    // tip, its far edge ends 1000000 from the tip rather than its origin.
                    var displayStringBoundingRect =
                        IoCProvider.Resolve<IStringSizeCalculator>().GetStringBounds(location, simulationProbeValueParam.GetState_DisplayString(), simulationProbeValueParam.GetState_DisplayFontId());

                    var width = Math.Abs(displayStringBoundingRect.Right - displayStringBoundingRect.Left);
                    var height = Math.Abs(displayStringBoundingRect.Top - displayStringBoundingRect.Bottom);
                    switch (DataObject.GetOrientation())
                    {
                        case TRotationBy90.eRotate0:
                            simulationProbeValueParam.MoveToXY(location.X + 1000000, location.Y + 1000000);
                            break;
                        case TRotationBy90.eRotate90:
                            simulationProbeValueParam.MoveToXY(location.X - 1000000 - width, location.Y + 1000000);
                            break;
                        case TRotationBy90.eRotate180:
                            simulationProbeValueParam.MoveToXY(location.X - 1000000 - width, location.Y - 1000000 - height);
                            break;
                        case TRotationBy90.eRotate270:
                            simulationProbeValueParam.MoveToXY(location.X + 1000000, location.Y - 1000000 - height);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException($"Unhandled value for {nameof(SchProbe)} orientation: {DataObject.GetOrientation()}");
                    }
                    // Adds a hidden flag parameter matching the measurement kind. The "VD" prefix
                    // check also matches the "VD+" and "VD-" values used by ResetUniqueIds.
                    ISchParameter probe;
                    if (parameterSimulationProbeValue.StartsWith("VD", StringComparison.OrdinalIgnoreCase))
                    {
                        probe = AddParameter(TParameterType.eParameterType_String, "ProbeVoltageDiff", "True");
                    }
                    else if (parameterSimulationProbeValue.Equals("I", StringComparison.OrdinalIgnoreCase))
                    {
                        probe = AddParameter(TParameterType.eParameterType_String, "ProbeCurrent", "True");
                    }
                    else if (parameterSimulationProbeValue.Equals("P", StringComparison.OrdinalIgnoreCase))
                    {
                        probe = AddParameter(TParameterType.eParameterType_String, "ProbePower", "True");
                    }
                    else
                    {
                        probe = AddParameter(TParameterType.eParameterType_String, "ProbeVoltage", "True");
                    }
                    probe.SetState_IsHidden(true);
                    probe.SetState_ReadOnlyState(TParameter_ReadOnlyState.eParameter_ReadOnlyState_FormattedValue);
                }
            }))
            {
                base.SetFromDirectiveParameters(parameters);
            }
        }

        /// <summary>
        /// After new ids are assigned, a differential voltage probe flips its polarity. Two probes
        /// that share a VD_ID form a pair, so copying one as a pair member keeps the ids
        /// consistent.
        /// </summary>
        public override void ResetUniqueIds()
        {
            base.ResetUniqueIds();
            var simulationProbeParameter = GetState_ParameterByName("SimulationProbe");
            if (simulationProbeParameter?.GetState_Text() is {} simulationProbeValue
                && simulationProbeValue.StartsWith("VD", StringComparison.OrdinalIgnoreCase))
            {
                ToggleVoltageDifferentialProbePolarityAndId(simulationProbeParameter);
            }
        }

        /// <summary>
        /// Only direct child parameters are searched, matched by name ignoring case. The first
        /// match wins.
        /// </summary>
        private ISchParameter GetValueDisplayParameter()
        {
            foreach (var param in SchIterator.GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
            {
                if ("ProbeValueDisplay".Equals(param.GetState_Name(), StringComparison.OrdinalIgnoreCase))
                {
                    return param;
                }
            }
            return null;
        }

        private ISchParameter GetProbeNameParameter()
        {
            foreach (var param in SchIterator.GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
            {
                if ("ProbeName".Equals(param.GetState_Name(), StringComparison.OrdinalIgnoreCase))
                {
                    return param;
                }
            }
            return null;
        }

        private ISchParameter GetProbeCustomNameParameter()
        {
            foreach (var param in SchIterator.GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
            {
                if ("ProbeCustomName".Equals(param.GetState_Name(), StringComparison.OrdinalIgnoreCase))
                {
                    return param;
                }
            }

            return null;
        }

        /// <summary>
        /// If VD_ID exists: a "-" value becomes "VD+" with a fresh id, and anything else becomes
        /// "VD-" with the same id. If VD_ID is missing, the value is set to "VD+" and a hidden id
        /// parameter is created.
        /// </summary>
        private void ToggleVoltageDifferentialProbePolarityAndId(ISchParameter parameter)
        {
            var vdIdParam = GetState_ParameterByName("VD_ID");
            if (vdIdParam != null)
            {
                if (parameter.GetState_Text()?.EndsWith("-", StringComparison.OrdinalIgnoreCase) ?? false)
                {
                    // The polarity is negative, "flip" it and give the probe a new unique Id.
                    parameter.SetState_Text("VD+");
                    vdIdParam.SetState_Text(SchDataUtils.GenerateNewUniqueId());
                }
                else
                {
                    // The polarity is positive, set it to negative.
                    parameter.SetState_Text("VD-");
                }
            }
            else
            {
                parameter.SetState_Text("VD+");
                vdIdParam = AddParameter(TParameterType.eParameterType_String, "VD_ID", SchDataUtils.GenerateNewUniqueId());
                vdIdParam.SetState_IsHidden(true);
                vdIdParam.SetState_ReadOnlyState(TParameter_ReadOnlyState.eParameter_ReadOnlyState_FormattedValue);
            }
        }
    }
}
