/*
 * Represents one named net of the board. The Name property backs the GetName and SetName pair
 * exposed through the interface, and ObjectKind reports "Net". With no constructor of its own, a
 * net uses the parameterless base constructor, so its Id comes from GlobalId.GetNext().
 */
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using RT_Comparison.Interfaces;
using Melnotro.Edp.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel;
/// <summary>
/// Nets of the board
/// </summary>
internal class CMP_Net : CMP_PCBObject, ICMP_Net
{
    /// <summary>
    /// Name
    /// </summary>
    public string Name { get; set; }
    #region IBoardObject Members
    #region IAPIBoardObjectProperties Members
    #region IAPIBoardObjectNet Members
    #region IAPIBoardObjectNet_BoardObjectName Members
    /// <summary>
    /// Returns name
    /// </summary>
    /// <returns>Name</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetName()
    {
        return this.Name;
    }
    /// <summary>
    /// Sets name
    /// </summary>
    /// <param name="argValue">Name</param>
    public void SetName([In,MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        this.Name = argValue;
    }
    #endregion
    #endregion
    #endregion
    #endregion
    #region IObject Members
    /// <summary>
    /// GetObjectKind returns this value. Because the base ShouldSerializeObjectKind returns true,
    /// Newtonsoft.Json also writes it out.
    /// </summary>
    public override string ObjectKind { get ; } = "Net";
    #endregion
}
