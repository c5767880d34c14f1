/*
 * String result codes, each equal to its own identifier, so the codes print and compare as
 * readable text.
 */
namespace TeldeZa.Contracts
{
    public static class ErrorCodes
    {
        public const string Success = "Success";
        public const string TargetNotFound = "TargetNotFound";
        public const string NotApplicable = "NotApplicable";
        public const string NotImplemented = "NotImplemented";
        public const string InvalidArgument = "InvalidArgument";
        public const string UnknownError = "UnknownError";
    }
}
