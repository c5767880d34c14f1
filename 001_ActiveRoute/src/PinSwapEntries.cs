/*
 * Holds pin-swap data for each pad: source and destination pad names, the old net and an optional
 * new net. A group reports itself swapped once any of its pads has a non-empty new net.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ActiveRoute;

internal class PinSwapPad {
  public PinSwapPad(string src, string dst, string net) {
    SrcPad = src;
    DstPad = dst;
    OldNetName = net;
    NewNetName = null;
  }

  public string SrcPad { get; }
  public string DstPad { get; }
  public string OldNetName { get; }
  public string? NewNetName { get; set; }
  public bool SwapSrc { get; set; }
  /// <summary>
  /// Splits the pad chosen by SwapSrc at its last hyphen: for U1-5, Name is U1 and UniqueId is 5;
  /// with no hyphen, Name is the whole pad and UniqueId is empty.
  /// </summary>
  public string Name {
    get {
      var pad = SwapSrc ? SrcPad : DstPad;
      var index = pad.LastIndexOf("-", StringComparison.OrdinalIgnoreCase);
      return index != -1 ? pad[..index] : pad;
    }
  }

  public string UniqueId {
    get {
      var pad = SwapSrc ? SrcPad : DstPad;
      var index = pad.LastIndexOf("-", StringComparison.OrdinalIgnoreCase);
      return index != -1 ? pad[(index + 1)..] : "";
    }
  }
}

internal class PinSwapGroup {
  public readonly List<Tuple<string, PinSwapPad>> Pads = new List<Tuple<string, PinSwapPad>>();

  public bool Swapped { get { return Pads.Any(i => !string.IsNullOrEmpty(i.Item2.NewNetName)); } }
}
