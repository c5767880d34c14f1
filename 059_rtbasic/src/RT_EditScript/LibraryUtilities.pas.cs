/*
 * Byte-sized form kind enumeration, with constants giving its first and last members.
 */
namespace RT_EditScript;

public enum TFormKind : byte {
  fkNone,
  fkNormal,
  fkModal,
  fkServerPanel
}

public static class TFormKindConsts {
  public const TFormKind First = TFormKind.fkNone;
  public const TFormKind Last = TFormKind.fkServerPanel;
}
