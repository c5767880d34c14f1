// Stands in for MSDASC's DataLinks, the Windows data link dialog (OLE DB service components). No
// user sits at it here: the dialog is cancelled and the connection is left as it was.
namespace MSDASC
{
    public class DataLinks
    {
        public bool PromptEdit(ref object connection)
        {
            return false;
        }
    }
}
