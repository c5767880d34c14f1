namespace PCBDataModel.Interfaces.DataModel
{
    /// <summary>
    /// The options of a design-rule check run (IPCBDM_DataModel.FindViolations), passed by value.
    /// No file of the tree names one of its values.
    /// </summary>
    public enum TDRCOptions
    {
    }
}
