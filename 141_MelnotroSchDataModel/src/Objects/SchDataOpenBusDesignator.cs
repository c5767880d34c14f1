/*
 * Parameter data for an Open Bus designator; it adds nothing beyond its type and interface, so
 * storage, copying and owner linking all come from SchDataParameter.
 */
namespace Melnotro.Sch.DataModel.Objects;

using DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

/// <summary>
///     Specifies Open Bus Designator data.
/// </summary>
public class SchDataOpenBusDesignator : SchDataParameter, ISchDataOpenBusDesignator
{
    #region Constructors

    public SchDataOpenBusDesignator(ISch_BasicContainer owner, TObjectId objectId) :
        base(owner, objectId)
    {
    }

    #endregion Constructors
}
