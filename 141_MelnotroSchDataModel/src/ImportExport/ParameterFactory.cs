/*
 * Delegate type that builds a data parameter from its type, name, value, container and alignment
 * flag.
 */
using Rt_Schematic;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.ImportExport;

public delegate ISchDataParameter ParameterFactory(
    TParameterType type,
    string name,
    string value,
    ISchDataContainer container,
    bool alignRequired);
