/*
 * Stores the title and X-axis settings of one chart as plain fields behind the
 * GetProperty_/SetProperty_ methods of IChartOptions. Setters store values exactly as given, with
 * no range checks. The four string getters turn a null into an empty string, so callers of those
 * getters never receive null.
 */
#nullable enable annotations

namespace SimView;

public class TChartOptions : TAbstractObjectWithRefCounting, SDFInterfaces.IChartOptions
{
    /// <summary>
    /// May hold null if the constructor or a setter receives one; the getter maps that to an empty
    /// string.
    /// </summary>
    private string? name;
    private string? title;
    private bool complexY;
    private string? xAxisLabel;
    private string? xUnits;
    private double xMin;
    private double xMax;
    private double xDiv;
    private bool autoXMin;
    private bool autoXMax;
    private bool autoXDiv;
    private BasicTypes.TScaleMode xScaleMode;
    /// <summary>
    /// Stored separately from xScaleMode, so setting it does not change the scale mode.
    /// </summary>
    private int logScaleBase;

    /// <summary>
    /// A new chart starts with empty strings, real Y values, automatic X minimum, maximum and
    /// division, a linear X scale and log base 10. The X limits start at 0.
    /// </summary>
    public TChartOptions(string argName)
    {
        name = argName;
        title = "";
        complexY = false;
        xAxisLabel = "";
        xUnits = "";
        xMin = default(double);
        xMax = default(double);
        xDiv = default(double);
        autoXMin = true;
        autoXMax = true;
        autoXDiv = true;
        xScaleMode = BasicTypes.TScaleMode.eLinear;
        logScaleBase = 10;
    }

    public string GetProperty_Name()
    {
        return name ?? string.Empty;
    }


    public void SetProperty_Name(string value)
    {
        name = value;
    }


    public string GetProperty_Title()
    {
        return title ?? string.Empty;
    }


    public void SetProperty_Title(string value)
    {
        title = value;
    }


    public bool GetProperty_ComplexY()
    {
        return complexY;
    }


    public void SetProperty_ComplexY(bool value)
    {
        complexY = value;
    }


    public string GetProperty_XAxisLabel()
    {
        return xAxisLabel ?? string.Empty;
    }


    public void SetProperty_XAxisLabel(string value)
    {
        xAxisLabel = value;
    }


    public string GetProperty_XUnits()
    {
        return xUnits ?? string.Empty;
    }


    public void SetProperty_XUnits(string value)
    {
        xUnits = value;
    }


    public double GetProperty_XMin()
    {
        return xMin;
    }


    public void SetProperty_XMin(double value)
    {
        xMin = value;
    }


    public double GetProperty_XMax()
    {
        return xMax;
    }


    public void SetProperty_XMax(double value)
    {
        xMax = value;
    }


    public double GetProperty_XDiv()
    {
        return xDiv;
    }


    public void SetProperty_XDiv(double value)
    {
        xDiv = value;
    }


    public bool GetProperty_AutoXMin()
    {
        return autoXMin;
    }


    public void SetProperty_AutoXMin(bool value)
    {
        autoXMin = value;
    }


    public bool GetProperty_AutoXMax()
    {
        return autoXMax;
    }


    public void SetProperty_AutoXMax(bool value)
    {
        autoXMax = value;
    }


    public bool GetProperty_AutoXDiv()
    {
        return autoXDiv;
    }


    public void SetProperty_AutoXDiv(bool value)
    {
        autoXDiv = value;
    }


    public BasicTypes.TScaleMode GetProperty_XScaleMode()
    {
        return xScaleMode;
    }


    public void SetProperty_XScaleMode(BasicTypes.TScaleMode value)
    {
        xScaleMode = value;
    }


    public int GetProperty_LogScaleBase()
    {
        return logScaleBase;
    }


    /// <summary>
    /// Any int is accepted, including 0 or 1, and nothing here checks it.
    /// </summary>
    public void SetProperty_LogScaleBase(int value)
    {
        logScaleBase = value;
    }
}
