namespace Rt_EDMS
{
    /// <summary>
    /// The codes of the vault's typed notifications ("melnotro.dxp.edm"): revisions released in a
    /// batch (its data an IDataForEDM_BatchReleaseNotification).
    /// </summary>
    public enum Rt_EDM_Cat_Notification_Types
    {
        EDM_Cat_RevisionsBatchReleased = 1
    }
}
