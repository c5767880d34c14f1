namespace Melnotro.Dxp.Edms.InUseManager.Model
{
    /// <summary>
    /// Action performed by current user with the document
    /// </summary>
    public enum LocalDocumentAction : int
    {
        /// <summary>
        /// Observe is zero, so a default or uninitialized value means observing, not viewing.
        /// </summary>
        Observe = 0,
        View,
        Edit,
        EditReadOnly,
        None,
    }
}
