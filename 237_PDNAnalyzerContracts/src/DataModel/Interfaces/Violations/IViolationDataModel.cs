using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Violations;

/// <summary>Represents PDN violation.</summary>
public interface IViolationDataModel
{
    /// <summary>Represents violation type.</summary>
    ViolationType ViolationType { get; }

    /// <summary>
    /// Represents type of violation, which based on violation mesh item result.
    /// </summary>
    bool IsMeshViolation { get; }
    
    /// <summary>Represents violation value.</summary>
    double Value { get; }

    /// <summary>Represents violation layer name.</summary>
    string LayerName { get; }

    /// <summary>Represents violation position.</summary>
    double X { get; }

    /// <summary>Represents violation position.</summary>
    double Y { get; }
}
