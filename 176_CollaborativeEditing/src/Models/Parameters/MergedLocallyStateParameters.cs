namespace CollaborativeEditing.Models.Parameters
{
    /// <summary>
    /// How many changes a merge applied to the local board, and the messages of those it could not
    /// apply.
    /// </summary>
    public class MergedLocallyStateParameters : BaseStateParameters
    {
        public MergedLocallyStateParameters(int changesCount, string errorMessages = null)
        {
            ChangesCount = changesCount;
            ErrorMessages = errorMessages;
        }

        public int ChangesCount { get; }

        public string ErrorMessages { get; }
    }
}
