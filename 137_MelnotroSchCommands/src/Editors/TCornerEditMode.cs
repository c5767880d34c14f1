/*
 * Selects which of four corners, bottom or top and left or right, an edit acts on.
 */
namespace Melnotro.Sch.Commands.Editors
{
  public enum TCornerEditMode
  {
    EditBottomLeft,
    EditBottomRight,
    EditTopLeft,
    EditTopRight,
  }
}
