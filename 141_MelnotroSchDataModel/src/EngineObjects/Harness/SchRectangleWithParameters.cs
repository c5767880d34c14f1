/*
 * A rectangle that can own parameters and delegates all parameter management to a
 * ParametrizedGroupImplementation bound to it. Rotation and mirroring apply to the rectangle first
 * and then to its parameters with the same center or axis, so both move together. Parameters
 * created by the base class pass through the helper before they are returned, and image parameters
 * cannot be added through this type.
 */
using Melnotro.Dxp.Interfaces.PrimInterfaces;
using Melnotro.Dxp.Interfaces.TEMP;
using Melnotro.Sch.DataModel.DrawingUtils;
using Melnotro.Sch.DataModel.DrawingUtils.Outlines;
using Melnotro.Sch.DataModel.DrawingUtils.ParameterFont;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Enums;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Runtime;
using Melnotro.Sch.Interfaces;
using Autofac;
using Basic;
using EDP;
using rt_basic;
using RT_SafeInterfaceList;
using Rt_Schematic;
using SCHApplication;
using SCHInterfaces;
using System;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public class SchRectangleWithParameters : SchRectangle, ISch_ParametrizedGroup,
        IParametrizedGroup
    {
        /// <summary>
        /// Created in the constructor and bound to this instance for its whole life.
        /// </summary>
        protected ParametrizedGroupImplementation ParametrizedImplementation { get; }

        /// <summary>
        /// Protected, so only subclasses create instances.
        /// </summary>
        protected SchRectangleWithParameters(SchDataRectangle dataObject) : base(dataObject)
        {
            ParametrizedImplementation = new ParametrizedGroupImplementation(this);
        }

        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);
            ParametrizedImplementation.RotateBy90(centerLocation, rotateBy);
        }

        public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);
            ParametrizedImplementation.Mirror(axisLocation);
        }

        /// <summary>
        /// The base creates the parameter; the helper processes it and returns the result.
        /// </summary>
        protected override ISchParameter DoAddParameter()
        {
            return ParametrizedImplementation.DoAddParameter(base.DoAddParameter());
        }

        /// <summary>
        /// The parameter members below forward unchanged to the helper and return its results.
        /// </summary>
        public bool Import_FromUser_Parameters()
        {
            return ParametrizedImplementation.Import_FromUser_Parameters();
        }

        public void ResetAllSchParametersPosition()
        {
            ParametrizedImplementation.ResetAllSchParametersPosition();
        }

        public bool Add_Parameter(string name, string value, out ISch_Parameter parameter)
        {
            return ParametrizedImplementation.Add_Parameter(name, value, out parameter);
        }

        public bool Remove_Parameter(ISch_Parameter parameter)
        {
            return ParametrizedImplementation.Remove_Parameter(parameter);
        }

        public void RemoveAllParameters()
        {
            ParametrizedImplementation.RemoveAllParameters();
        }

        public void GetState_AllParameters(ISafeInterfaceList list)
        {
            ParametrizedImplementation.GetState_AllParameters(list);
        }

        public void OffsetParameters_Default()
        {
            ParametrizedImplementation.OffsetParameters_Default();
        }

        /// <summary>
        /// Always throws NotSupportedException, whatever the arguments.
        /// </summary>
        public bool AddImageParameter(string argName, string argValue, out ISch_Parameter argParameter)
        {
            throw new NotSupportedException();
        }
    }
}
