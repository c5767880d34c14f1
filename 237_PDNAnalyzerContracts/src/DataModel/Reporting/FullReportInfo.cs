namespace PDNAnalyzer.Contracts.DataModel.Reporting;

/// <summary>
/// The analysed project of a full report: its project file and its board file (another version's
/// report model, written from the HTML export's calls).
/// </summary>
public class ProjectInfoReport
{
    public string Project { get; set; }

    public string Pcb { get; set; }
}

/// <summary>
/// The report's header: its name, who made it and when.
/// </summary>
public class GeneralInfo
{
    public string ReportName { get; set; }

    public string OrganisationName { get; set; }

    public string UserName { get; set; }

    public string ReportDate { get; set; }
}

/// <summary>
/// The kind of a net the layer stack mapping names.
/// </summary>
public enum PowerNetType
{
    High,
    Low,
    AC,
}

/// <summary>
/// The board of a full report: the nets the layer stack mapping used and the outline's size.
/// </summary>
public class ReportBoardInfo
{
    public bool PrimaryWasMapped { get; set; }
    public bool GroundMappingWasUsed { get; set; }
    public bool SecondaryMappingWasUsed { get; set; }

    public string PrimaryMappedNetName { get; set; }
    public PowerNetType PrimaryMappedNetType { get; set; }
    public string GroundMappedNetName { get; set; }
    public PowerNetType GroundMappedNetType { get; set; }
    public string SecondaryMappedNetName { get; set; }
    public PowerNetType SecondaryMappedNetType { get; set; }

    public double EdgeToEdgeAspectRatio { get; set; }
    public double SurfaceAreaMm { get; set; }
    public double WidthMm { get; set; }
    public double LengthMm { get; set; }
    public double WidthInch { get; set; }
    public double LengthInch { get; set; }
}
