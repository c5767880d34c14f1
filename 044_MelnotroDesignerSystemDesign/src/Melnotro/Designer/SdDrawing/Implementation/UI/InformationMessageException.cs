using System;

namespace Melnotro.Designer.SdDrawing.Implementation.UI;

// An error whose message is shown to the user as it is (a file that cannot be saved or read), which no file of the
// tree held: written from its callers (the document control's PDF export, the data serialization service).
public class InformationMessageException : Exception
{
    public InformationMessageException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
