/*
 * Outcome of applying one change. ToString joins the code and message with a space, and null parts
 * become empty, e.g. "E1 ".
 */
namespace CollaborativeEditing.Models.Comparison
{
    public struct ApplyItemInfo
    {
        public bool WasApplied { get; set; }
        public string? ResultCode { get; set; }
        public string? ErrorMessage { get; set; }

        public override string ToString()
        {
            return ResultCode + " " + ErrorMessage;
        }
    }
}
