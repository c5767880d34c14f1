namespace Melnotro.Designer.Mechatronic.Contracts.Repository
{
    /// <summary>
    /// One change of a change application and what became of it (its state: "Applied" or
    /// "Rejected").
    /// </summary>
    public class ChangeApplicationItem
    {
        public string ChangeType { get; set; }

        public string Comment { get; set; }

        public string ObjectId { get; set; }

        public string State { get; set; }
    }
}
