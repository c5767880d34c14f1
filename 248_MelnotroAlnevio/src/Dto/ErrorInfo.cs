/*
 * Error code and message carried as an error response's status.
 */
namespace Melnotro.Alnevio.Dto
{
    public class ErrorInfo
    {
        public string ErrorCode { get; set; }
        public string Message { get; set; }
    }
}
