/*
 * Event data for OnContextChanged; it carries no values.
 */
namespace Melnotro.Infrastructure.Interfaces
{
  public class DocumentContextChangedEventArgs : System.EventArgs
  {
    public DocumentContextChangedEventArgs()
    {
    }
  }
}
