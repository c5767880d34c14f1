/*
 * Builds lines from single characters, treating NUL as the line end. Each finished line raises
 * LineAddedHandler and, in debug mode, is also appended to Log.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ActiveRoute;

internal class LineAddedEventArgs : EventArgs {
  public string Line { get; set; } = null!;
}

internal class NullTerminatedReader {
  private readonly StringBuilder sb = new StringBuilder();
  private readonly List<string> log = new List<string>();
  public List<string> Log => log;

  public event EventHandler<LineAddedEventArgs>? LineAddedHandler;

  internal void Add(int c) {
    switch (c) {
      // A value of -1 is dropped rather than appended as a character.
      case -1:
        return;
      case '\0':
        OnLineAdded(sb.ToString());
        sb.Clear();
        break;
      default:
        sb.Append((char)c);
        break;
    }
  }

  /// <summary>
  /// Feeds a whole string and closes any trailing partial line. A null string returns early and
  /// leaves any pending text buffered.
  /// </summary>
  internal void Flush(string? p) {
    if (p == null) {
      return;
    }
    foreach (var c in p) {
      Add(c);
    }
    if (sb.Length > 0) {
      Add('\0');
    }
  }

  private void OnLineAdded(string line) {
    if (Utils.DebugMode) {
      log.Add(line);
    }
    this.LineAddedHandler?.Invoke(this, new LineAddedEventArgs { Line = line });
  }
}
