/*
 * Exception carrying only a message, raised when a token exchange fails.
 */
namespace Melnotro.Dxp.Edms.UnifiedLogin.Classes;

public class ExchangeTokenException : System.Exception
{
    public ExchangeTokenException(string errorMessage) : base(errorMessage)
    { }
}
