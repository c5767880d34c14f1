/*
 * Byte-sized tri-state for a labs feature, with first and last constants bounding its three
 * members.
 */
namespace RT_Labs;

public enum TLabFeatureStatus : byte {
  lfsUnknown,
  lfsEnabled,
  lfsDisabled
}

public static class TLabFeatureStatusConsts {
  public const TLabFeatureStatus First = TLabFeatureStatus.lfsUnknown;
  public const TLabFeatureStatus Last = TLabFeatureStatus.lfsDisabled;
}
