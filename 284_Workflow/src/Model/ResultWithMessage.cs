/*
 * Pairs a success flag with a message; both are set by the constructor but remain writable through
 * public setters.
 */
namespace Workflow.Model
{
    public class ResultWithMessage
    {
        public bool Success { get; set; }
        public string Message { get; set; }

        public ResultWithMessage(bool success, string message)
        {
            Success = success;
            Message = message;
        }
    }
}
