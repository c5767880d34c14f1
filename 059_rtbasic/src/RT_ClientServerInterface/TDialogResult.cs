namespace RT_ClientServerInterface
{
    /// <summary>
    /// The button that closed a dialog; the numbers are those of System.Windows.Forms.DialogResult,
    /// then the host's own "all" answers.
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
        mrNo = 7,
        mrAll = 12,
        mrNoToAll = 13,
        mrYesToAll = 14
    }
}
