namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The page setters of the host's print settings that no file of the first commit held,
    /// written as the other setters: the page options read, changed and written back.
    /// </summary>
    internal partial class PrintSettingsInfo
    {
        public void SetState_CenterHorizontal(bool argValue)
        {
            RT_Outputs.TPageOptionsRecord lPageOptions = PageOptions.GetOptions();
            lPageOptions.CenterHorizontal = argValue;
            PageOptions.SetOptions(lPageOptions);
        }

        public void SetState_CenterVertical(bool argValue)
        {
            RT_Outputs.TPageOptionsRecord lPageOptions = PageOptions.GetOptions();
            lPageOptions.CenterVertical = argValue;
            PageOptions.SetOptions(lPageOptions);
        }

        /// <summary>The paper kind's index, unknown-index flag and name, as GetState_CurrentPaper matches them.</summary>
        public void SetState_CurrentPaper(RT_Outputs.IPrinterPaperKindInfo argValue)
        {
            RT_Outputs.TPageOptionsRecord lPageOptions = PageOptions.GetOptions();
            lPageOptions.PaperIndex = argValue.GetState_PaperIndex();
            lPageOptions.PaperIndexUnknown = argValue.GetState_PaperIndexUnknown();
            lPageOptions.PaperKind = argValue.GetState_Name();
            PageOptions.SetOptions(lPageOptions);
        }
    }
}
