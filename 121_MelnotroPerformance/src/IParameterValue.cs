/*
 * Declares a typed parameter value with an accessor for each kind.
 */
namespace Melnotro.Performance;

/// <summary>
/// The members are numbered explicitly, so their values stay fixed if they are reordered.
/// </summary>
public enum ParameterValueType {
    String = 0,
    Double = 1,
    Integer = 2,
    Boolean = 3
}

public interface IParameterValue {
    ParameterValueType ValueType { get; }

    string AsString ();
    double AsDouble ();
    long AsInteger ();
    bool AsBoolean ();

    bool IsEqualTo (IParameterValue other);
}
