using System;

namespace Melnotro.Pcb.DataModel.Common;

internal static class Helper
{
  /// <summary>
  /// Dispose the given <see cref="IDisposable"/> and afterwards set the variable to null.
  /// </summary>
  /// <example>
  /// DisposeAndNull(ref flatAlignmentTarget.CircleArcStore);
  /// </example>
  public static void DisposeAndNull<T>(ref T wrapper)
      where T : class, IDisposable
  {
    // The null-conditional call lets a field that is already null pass without throwing.
    wrapper?.Dispose();
    // Clearing the reference means a second call finds null and disposes nothing twice.
    wrapper = null;
  }
}
