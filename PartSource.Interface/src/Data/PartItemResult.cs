namespace PartSource.Interface.Data
{
    /// <summary>
    /// The part item a source found for a part choice.
    /// </summary>
    public class PartItemResult
    {
        public bool IsSuccess { get; set; }

        public PartChoiceIdentifier Identifier { get; set; }

        public PartItem Result { get; set; }

        public IPartSource PartSource { get; set; }
    }
}
