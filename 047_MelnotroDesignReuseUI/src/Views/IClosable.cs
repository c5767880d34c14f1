/*
 * Lets a caller close a view through one Close method.
 */
namespace Melnotro.DesignReuse.UI.Views
{
  public interface IClosable
  {
    void Close();
  }
}
