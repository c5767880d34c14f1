/*
 * Graphical data for an Open Bus port: its position and side, type, caption, numbering and link
 * id, plus address and data widths, modes and flags. Every setter stores its argument unchanged
 * with no range checks. CopyFieldsTo transfers all eighteen fields to another port after the base
 * copy. SetDefault resets only position, side, type, text, caption, index and address width. The
 * remaining fields keep their language defaults on a new object, or their last values on a reused
 * one.
 */
namespace Melnotro.Sch.DataModel.Objects;

using DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

/// <summary>
///     Specifies Open Bus Port data.
/// </summary>
public class SchDataOpenBusPort : SchDataGraphicalObject, ISchDataOpenBusPort
{
    /// <summary>
    /// The address and data values are plain ints; no unit or range is enforced anywhere in this
    /// class.
    /// </summary>
    private int addrBase;

    private int addrDecodeWidth;

    private int addrMode;

    private int addrWidth;

    private string caption;

    private int dataWidth;

    private bool hasInputData;

    private bool hasOutputData;

    private bool hasSelectLines;

    private bool hasText;

    private int index;

    private string linkId;

    private int number;

    /// <summary>
    /// Holds the enum's zero value until SetDefault sets eOpenBusPort_Out.
    /// </summary>
    private TOpenBusPortType portType;

    /// <summary>
    /// Stored as a float and never clamped; SetDefault resets it to 0.
    /// </summary>
    private float position;

    private string prefix;

    private TOpenBusPortSide side;

    private bool zeroDelay;

    #region Constructors

    public SchDataOpenBusPort(ISch_BasicContainer owner, TObjectId objectId) :
        base(owner, objectId)
    {
    }

    /// <summary>
    ///     Copies properties to other object.
    /// </summary>
    /// <param name="argDataObject">Object to copy properties to.</param>
    public override void CopyFieldsTo(ISchDataObject argDataObject)
    {
        base.CopyFieldsTo(argDataObject);
        // A target that is not an ISchDataOpenBusPort keeps only the base fields copied above.
        if (argDataObject is not ISchDataOpenBusPort objPort)
        {
            return;
        }

        // Every port field is copied, including those SetDefault never touches, so all of the
        // target's port fields end up matching this port.
        objPort.SetPosition(position);
        objPort.SetSide(side);
        objPort.SetPortType(portType);
        objPort.SetCaption(caption);
        objPort.SetHasText(hasText);
        objPort.SetIndex(index);
        objPort.SetLinkId(linkId);
        objPort.SetNumber(number);
        objPort.SetPrefix(prefix);
        objPort.SetAddrWidth(addrWidth);
        objPort.SetDataWidth(dataWidth);
        objPort.SetAddrBase(addrBase);
        objPort.SetAddrMode(addrMode);
        objPort.SetAddrDecodeWidth(addrDecodeWidth);
        objPort.SetZeroDelay(zeroDelay);
        objPort.SetHasSelectLines(hasSelectLines);
        objPort.SetHasOutputData(hasOutputData);
        objPort.SetHasInputData(hasInputData);
    }

    #endregion Constructors

    #region ISchDataOpenBusPort methods

    public int GetAddrBase()
    {
        return addrBase;
    }

    public int GetAddrDecodeWidth()
    {
        return addrDecodeWidth;
    }

    public int GetAddrMode()
    {
        return addrMode;
    }

    public int GetAddrWidth()
    {
        return addrWidth;
    }

    public string GetCaption()
    {
        return caption;
    }

    public int GetDataWidth()
    {
        return dataWidth;
    }

    public bool GetHasInputData()
    {
        return hasInputData;
    }

    public bool GetHasOutputData()
    {
        return hasOutputData;
    }

    public bool GetHasSelectLines()
    {
        return hasSelectLines;
    }

    public bool GetHasText()
    {
        return hasText;
    }

    public int GetIndex()
    {
        return index;
    }

    public string GetLinkId()
    {
        return linkId;
    }

    public int GetNumber()
    {
        return number;
    }

    public TOpenBusPortType GetPortType()
    {
        return portType;
    }

    public float GetPosition()
    {
        return position;
    }

    public string GetPrefix()
    {
        return prefix;
    }

    public TOpenBusPortSide GetSide()
    {
        return side;
    }

    public bool GetZeroDelay()
    {
        return zeroDelay;
    }

    public void SetAddrBase(int argValue)
    {
        addrBase = argValue;
    }

    public void SetAddrDecodeWidth(int argValue)
    {
        addrDecodeWidth = argValue;
    }

    public void SetAddrMode(int argValue)
    {
        addrMode = argValue;
    }

    public void SetAddrWidth(int argValue)
    {
        addrWidth = argValue;
    }

    public void SetCaption(string argValue)
    {
        caption = argValue;
    }

    public void SetDataWidth(int argValue)
    {
        dataWidth = argValue;
    }

    public void SetHasInputData(bool argValue)
    {
        hasInputData = argValue;
    }

    public void SetHasOutputData(bool argValue)
    {
        hasOutputData = argValue;
    }

    public void SetHasSelectLines(bool argValue)
    {
        hasSelectLines = argValue;
    }

    public void SetHasText(bool argValue)
    {
        hasText = argValue;
    }

    public void SetIndex(int argValue)
    {
        index = argValue;
    }

    public void SetLinkId(string argValue)
    {
        linkId = argValue;
    }

    public void SetNumber(int argValue)
    {
        number = argValue;
    }

    public void SetPortType(TOpenBusPortType argValue)
    {
        portType = argValue;
    }

    public void SetPosition(float argValue)
    {
        position = argValue;
    }

    public void SetPrefix(string argValue)
    {
        prefix = argValue;
    }

    public void SetSide(TOpenBusPortSide argValue)
    {
        side = argValue;
    }

    public void SetZeroDelay(bool argValue)
    {
        zeroDelay = argValue;
    }

    /// <summary>
    /// Runs after base.SetDefault. dataWidth, addrBase, addrMode, addrDecodeWidth, linkId, number,
    /// prefix and the zeroDelay, select-line and data-direction flags are not reset here, so a
    /// reused object keeps them. addrWidth is the only field given a non-zero default, 32.
    /// </summary>
    public override void SetDefault(TUnitSystem argUnit)
    {
        base.SetDefault(argUnit);
        position = 0;
        side = TOpenBusPortSide.psLeft;
        portType = TOpenBusPortType.eOpenBusPort_Out;
        hasText = false;
        caption = string.Empty;
        index = 0;
        addrWidth = 32;
    }

    #endregion ISchDataOpenBusPort methods
}
