namespace RT_ClientServerInterface
{
    /// <summary>
    /// The codes of the host's view notifications that part 286 reads. View_Closing is the code
    /// on which 286's panel view lets go of its handlers (7); the refreshing codes follow the
    /// other codes that panel refreshes on (8, 10, 18) in the order the document form names
    /// them, and View_ServicesAdded takes the next one: guesses, see README (part 286).
    /// </summary>
    public enum TView_Notification_Types
    {
        View_Closing = 7,
        View_Refreshed = 8,
        View_CurrentDocumentChanged = 10,
        View_DocumentWindowChanged = 18,
        View_ServicesAdded = 19,
    }
}
