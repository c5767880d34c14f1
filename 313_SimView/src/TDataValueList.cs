using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SimView;

/// <summary>
/// Represents the indices of each value within a two-dimensional data.
/// </summary>
public class TDataValueIndices
{
    #region Construction and destruction
    public TDataValueIndices()
    {
        DataValueCount = -1;
        XRealIndex = -1;
        XImagIndex = -1;
        YRealIndex = -1;
        YImagIndex = -1;
        YPhaseIndex = -1;
    }
    #endregion Construction and destruction

    #region Public properties
    public int DataValueCount { get; private set; }
    public int XRealIndex { get; private set; }
    public int YRealIndex { get; private set; }
    public int YPhaseIndex { get; private set; }
    public int XImagIndex { get; private set; }
    public int YImagIndex { get; private set; }
    #endregion Public properties
    #region Public methods
    /// <summary>
    /// Initializes the values for the specified parameters.
    /// </summary>
    /// <param name="isXComplex">
    /// True if values to analyze are complex numbers, otherwise, false.
    /// </param>
    /// <param name="isYComplex">
    /// True if values to analyze as a result of analyzing are complex numbers, otherwise, false.
    /// </param>
    /// <remarks>
    /// This method is not thread-safe.
    /// </remarks>
    public void SetIndices(bool isXComplex, bool isYComplex)
    {
        // X real always comes first; Y phase is present only when Y is complex.
        if (isXComplex == false && isYComplex == false)
        {
            XRealIndex = 0;
            XImagIndex = -1;
            YRealIndex = 1;
            YImagIndex = -1;
            YPhaseIndex = -1;
            DataValueCount = 2;
        }
        else if (isXComplex == false && isYComplex == true)
        {
            XRealIndex = 0;
            XImagIndex = -1;
            YRealIndex = 1;
            YImagIndex = 2;
            YPhaseIndex = 3;
            DataValueCount = 4;
        }
        else if (isXComplex == true && isYComplex == false)
        {
            XRealIndex = 0;
            XImagIndex = 1;
            YRealIndex = 2;
            YImagIndex = -1;
            YPhaseIndex = -1;
            DataValueCount = 3;
        }
        else
        {
            // Layout is X real, X imaginary, Y real, Y imaginary, Y phase: 5 values per point.
            XRealIndex = 0;
            XImagIndex = 1;
            YRealIndex = 2;
            YImagIndex = 3;
            YPhaseIndex = 4;
            DataValueCount = 5;
        }
    }
    #endregion Public methods
}

/// <summary>
/// Represents a list of <see cref="TDataValue"/> instances.
/// </summary>
public class TDataValueList : List<TDataValue>
{
    private readonly TDataValueIndices indices = new TDataValueIndices();

    #region Public properties
    public bool HasXReal { get; private set; }
    public bool HasXImag { get; private set; }
    public bool HasYReal { get; private set; }
    public bool HasYImag { get; private set; }
    public bool HasYPhase { get; private set; }
    /// <summary>
    /// Until SetIndices is called the divisor is -1, so the result is negative or zero; with 4
    /// values per point, 12 entries make 3 points.
    /// </summary>
    public int PointCount => this.Count / indices.DataValueCount;
    #endregion Public properties
    #region Public methods
    /// <summary>
    /// Initializes the values for the specified parameters.
    /// </summary>
    /// <param name="isXComplex">
    /// True if values to analyze are complex numbers, otherwise, false.
    /// </param>
    /// <param name="isYComplex">
    /// True if values to analyze as a result of analyzing are complex numbers, otherwise, false.
    /// </param>
    /// <remarks>
    /// Before you call this method,
    /// you should have made sure that this instance is not shared across threads.
    /// This method is not thread-safe.
    /// It could be called more than once per instance of <see cref="TDataValueList"/>.
    /// </remarks>
    public void SetIndices(bool isXComplex, bool isYComplex)
    {
        // Changing the layout does not rearrange entries already in the list.
        indices.SetIndices(isXComplex, isYComplex);
        HasXReal = indices.XRealIndex >= 0;
        HasXImag = indices.XImagIndex >= 0;
        HasYReal = indices.YRealIndex >= 0;
        HasYImag = indices.YImagIndex >= 0;
        HasYPhase = indices.YPhaseIndex >= 0;
    }
    #endregion

    /// <summary>
    /// Inserts one zero-filled point before point index; for example index 2 with 3 values per
    /// point inserts 3 zeros at entry 6.
    /// </summary>
    public void InsertPoint(int index)
    {
        var nullValue = default(TDataValue);
        this.InsertRange(index * indices.DataValueCount, Enumerable.Repeat(nullValue, indices.DataValueCount));
    }


    #region Managed Cpp.InterOp

    /// <summary>
    /// Reads the private backing field of List; the array can be longer than Count, and only the
    /// first Count entries are valid.
    /// </summary>
    private static readonly FieldInfo arrayField =
        typeof(List<TDataValue>)
        .GetField("_items", BindingFlags.Instance | BindingFlags.NonPublic);

    /// <summary>
    /// Fast approach to get the underlying array of structs from this generic List.
    /// </summary>
    public TDataValue[] GetUnderlyingArray() =>
        arrayField.GetValue(this) as TDataValue[];
    #endregion Managed Cpp.InterOp


    /// <summary>
    /// Entry = component offset + point index × values per point; for a missing component the
    /// offset is -1, which reads the previous point's last value or throws at point 0.
    /// </summary>
    public TDataValue GetXReal(int index) => this[indices.XRealIndex + (index * indices.DataValueCount)];
    public void SetXReal(int index, TDataValue value) => this[indices.XRealIndex + (index * indices.DataValueCount)] = value;
    public TDataValue GetXImag(int index) => this[indices.XImagIndex + (index * indices.DataValueCount)];
    public void SetXImag(int index, TDataValue value) => this[indices.XImagIndex + (index * indices.DataValueCount)] = value;
    public TDataValue GetYReal(int index) => this[indices.YRealIndex + (index * indices.DataValueCount)];
    public void SetYReal(int index, TDataValue value) => this[indices.YRealIndex + (index * indices.DataValueCount)] = value;
    public TDataValue GetYImag(int index) => this[indices.YImagIndex + (index * indices.DataValueCount)];
    public void SetYImag(int index, TDataValue value) => this[indices.YImagIndex + (index * indices.DataValueCount)] = value;
    public TDataValue GetYPhase(int index) => this[indices.YPhaseIndex + (index * indices.DataValueCount)];
    public void SetYPhase(int index, TDataValue value) => this[indices.YPhaseIndex + (index * indices.DataValueCount)] = value;
}
