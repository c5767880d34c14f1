/*
 * Error body whose ResponseStatus holds the ErrorInfo code and message.
 */
namespace Melnotro.Alnevio.Dto
{
    public class ErrorResponse
    {
        public ErrorInfo ResponseStatus { get; set; }
    }
}
