namespace RT_ClientServerInterface
{
    /// <summary>
    /// The button that closed a dialog; the numbers are those of System.Windows.Forms.DialogResult.
    /// </summary>
    public enum TDialogResult
    {
        mrNone = 0,
        mrOk = 1,
        mrCancel = 2,
        mrAbort = 3,
        mrRetry = 4,
        mrIgnore = 5,
        mrYes = 6,
        mrNo = 7
    }
}
