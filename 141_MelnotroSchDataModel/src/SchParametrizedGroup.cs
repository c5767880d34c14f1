/*
 * Gives a graphical group its parameter behaviour by forwarding each call to one
 * ParametrizedGroupImplementation built around this object in the constructor. All parameter logic
 * sits in that helper, so subclasses reach it only through these wrappers, several of which are
 * virtual.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

public abstract class SchParametrizedGroup : SchGraphicalObject, ISch_ParametrizedGroup, IParametrizedGroup
{
    /// <summary>
    /// Created once per group and never replaced; every forwarding method below relies on it being
    /// set in the constructor.
    /// </summary>
    private readonly ParametrizedGroupImplementation parametrizedImplementation;

    protected SchParametrizedGroup(SchDataParametrizedGroup dataObject) : base(dataObject)
    {
        // The helper is given this group, so every call acts on this object.
        parametrizedImplementation = new ParametrizedGroupImplementation(this);
    }

    public bool Import_FromUser_Parameters()
    {
        return parametrizedImplementation.Import_FromUser_Parameters();
    }

    public override bool Import_FromUser()
    {
        // This override replaces the base import entirely, so a user import on a group means
        // importing its parameters only.
        return Import_FromUser_Parameters();
    }

    public virtual void OffsetParameters_Default()
    {
        parametrizedImplementation.OffsetParameters_Default();
    }

    protected override ISchParameter DoAddParameter()
    {
        // The base class creates the parameter first; the helper receives that object, and its
        // return value is what callers get.
        return parametrizedImplementation.DoAddParameter(base.DoAddParameter());
    }

    /// <summary>
    /// Removes all parameters.
    /// </summary>
    public void RemoveAllParameters()
    {
        parametrizedImplementation.RemoveAllParameters();
    }

    /// <summary>
    /// Returns all parameters in a graceful manner.
    /// </summary>
    public void GetState_AllParameters(RT_SafeInterfaceList.ISafeInterfaceList list)
    {
        parametrizedImplementation.GetState_AllParameters(list);
    }

    /// <summary>
    /// Resets the position of all parameters.
    /// </summary>
    public virtual void ResetAllSchParametersPosition()
    {
        parametrizedImplementation.ResetAllSchParametersPosition();
    }

    public bool Add_Parameter(string name, string value, out ISch_Parameter parameter)
    {
        return parametrizedImplementation.Add_Parameter(name, value, out parameter);
    }

    public bool AddImageParameter(string name, string value, out ISch_Parameter parameter)
    {
        return parametrizedImplementation.AddImageParameter(name, value, out parameter);
    }

    public bool Remove_Parameter(ISch_Parameter parameter)
    {
        return parametrizedImplementation.Remove_Parameter(parameter);
    }

    public override void RotateBy90(TLocation centerLocation, Rt_Schematic.TRotationBy90 rotateBy)
    {
        // Neither RotateBy90 nor Mirror calls the base version; the helper alone decides how the
        // group transforms.
        parametrizedImplementation.RotateBy90(centerLocation, rotateBy);
    }

    public override void Mirror(TLocation axisLocation)
    {
        parametrizedImplementation.Mirror(axisLocation);
    }
}
