namespace RT_Report_intf
{
    /// <summary>
    /// A collection of string literals related to Report intf.
    /// </summary>
    public class Consts
    {   
    }
}
