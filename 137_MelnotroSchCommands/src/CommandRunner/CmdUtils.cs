/*
 * Turns recorded command events stored as JSON into Win32-style native messages for a command's
 * window, reads the live modifier keys, and names messages as text. Two input formats are handled:
 * ReadOldMessage maps an event ID to a message code, and ReadNewMessage takes a message, wParam
 * and lParam stored directly. Both fill a NativeMessage the caller passes by ref. Both also update
 * the command's shift state or view cursor as side effects. A false return tells the caller not to
 * dispatch the message.
 */
using System;
using Basic;
using Melnotro.Sch.DataModel.Utils;
using WinApi = WindowsApi.WinApi;
using rt_basic;
using RT_ProductFeatureInterfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using RT_ClientServerInterface;
using RT_SchInteractive;
using Melnotro.Sch.Base;
using Newtonsoft.Json.Linq;

namespace Melnotro.Sch.Commands.CommandRunner
{
  public static class CmdUtils
  {
    public const int PauseRedrawInterval = 100;

    public const uint PM_REMOVE = 0x0001;
    public const uint WM_PAINT = 0x000F;
    public const uint WM_KEYDOWN = 0x0100;
    public const uint WM_KEYUP = 0x0101;
    public const uint WM_SYSKEYDOWN = 0x0104;
    public const uint WM_SYSKEYUP = 0x0105;
    public const uint WM_COMMAND = 0x0111;
    public const uint WM_TIMER = 0x0113;
    public const uint WM_MOUSEMOVE = 0x0200;
    public const uint WM_LBUTTONDOWN = 0x0201;
    public const uint WM_LBUTTONUP = 0x0202;
    public const uint WM_LBUTTONDBLCLK = 0x0203;
    public const uint WM_RBUTTONDOWN = 0x0204;
    public const uint WM_RBUTTONUP = 0x0205;
    public const uint WM_RBUTTONDBLCLK = 0x0206;
    public const uint WM_MBUTTONDOWN = 0x0207;
    public const uint WM_MBUTTONUP = 0x0208;
    public const uint WM_MOUSEWHEEL = 0x020A;
    public const int WHEEL_DELTA = 120;

    /// <summary>
    /// GetKeyState sets the high bit (32768) of its result while the key is down, so only that bit
    /// is tested and the toggle bit is ignored.
    /// </summary>
    public static bool IsKeyPressed(int key) => (WinApi.GetKeyState(key) & 32768) != 0;

    /// <summary>
    /// Resolves ISchematicFeatures from the IoC container on every read, so the answer is never
    /// cached here.
    /// </summary>
    public static bool PauseInteractiveProcesses => IoCProvider.Resolve<ISchematicFeatures>().PauseInteractiveProcesses();

    /// <summary>
    /// Reads the live state of Windows virtual keys 16, 17 and 18 (Shift, Control, Alt) at call
    /// time, not any state stored with a message.
    /// </summary>
    public static TShiftState GetShiftState() => GetAltCtrlShift(IsKeyPressed(16), IsKeyPressed(17), IsKeyPressed(18));

    public static TShiftState GetAltCtrlShift(bool isShift, bool isControl, bool isAlt)
    {
      // Starts from an empty set, so a call with all three flags false returns no modifiers.
      TShiftState altCtrlShift = new TShiftState(Array.Empty<TShiftStateEnum>());
      if (isShift)
        altCtrlShift.Set(TShiftStateEnum.ssShift);
      if (isControl)
        altCtrlShift.Set(TShiftStateEnum.ssCtrl);
      if (isAlt)
        altCtrlShift.Set(TShiftStateEnum.ssAlt);
      return altCtrlShift;
    }
    
    /// <summary>
    /// Decodes the older, event-ID based format into msg for cmd's window. It returns false when Id
    /// is missing or maps to no message.
    /// </summary>
    public static bool ReadOldMessage(
      CmdInfo cmd,
      string data,
      JObject dataObject,
      ref WinApi.NativeMessage msg)
    {
      if (dataObject == null || !dataObject.ContainsKey("Id"))
        return false;
      // Only the low byte of Id survives the cast, so an Id of 257 is read as 1.
      TEventIDType eventId = (TEventIDType) (byte) dataObject["Id"].Value<int>();
      JToken keyToken = dataObject["Key"];
      // A missing Key becomes -1 and is still written to wParam.
      int key = keyToken != null ? keyToken.Value<int>() : -1;
      JToken shiftToken = dataObject["Shift"];
      ushort shiftBits = shiftToken != null ? shiftToken.Value<ushort>() : (ushort) 0;
      // The two bytes of the 16-bit Shift value are handed to SetConverter to build the modifier
      // set; a missing Shift is treated as 0.
      TShiftState shiftState = new TShiftState(SetConverter<TShiftStateEnum>.ByteArrayToSet(BitConverter.GetBytes(shiftBits)));
      JToken xToken = dataObject["X"];
      int locationX = xToken != null ? xToken.Value<int>() : 0;
      JToken yToken = dataObject["Y"];
      int locationY = yToken != null ? yToken.Value<int>() : 0;
      msg.wParam = key;
      msg.lParam = IntPtr.Zero;
      msg.handle = cmd.Hwnd;
      // The shift state and the command state string below are applied before the event ID is
      // checked, so they stay changed even when the switch returns false.
      cmd.ShiftState = shiftState;
      // The whole raw data string is passed to the command, not the parsed object, whenever the
      // entry carries LocationX or is a state change.
      if (dataObject.ContainsKey("LocationX") || eventId == TEventIDType.evStateChange)
        cmd.Cmd.SetStateFromString(data);
      switch (eventId)
      {
        case TEventIDType.evKeyPress:
        case TEventIDType.evKeyDown:
          // Key press and key down both replay as WM_KEYDOWN (256); no separate character message
          // is produced.
          msg.msg = 256U;
          break;
        case TEventIDType.evKeyUp:
          msg.msg = 257U;
          break;
        case TEventIDType.evScreenRedraw:
          msg.msg = 15U;
          break;
        case TEventIDType.evMouseUp:
          msg.msg = 514U;
          break;
        case TEventIDType.evMouseDown:
          // Mouse down replays as WM_LBUTTONDOWN (513).
          msg.msg = 513U;
          break;
        case TEventIDType.evMouseMove:
          msg.msg = 512U;
          break;
        case TEventIDType.evStateChange:
          // State changes replay as WM_TIMER (275).
          msg.msg = 275U;
          break;
        case TEventIDType.evScroll:
          msg.msg = 522U;
          // The wheel delta goes in the high word of wParam, replacing the key value set earlier:
          // 120 is one WHEEL_DELTA notch forward.
          msg.wParam = WinApi.MakeWParam((ushort) 0, (ushort) 120);
          break;
        // The ID right after evScroll replays as a wheel message with high word 65416, which read
        // as a signed 16-bit value is -120, one notch the other way.
        case TEventIDType.evScroll + 1:
          msg.msg = 522U;
          msg.wParam = WinApi.MakeWParam((ushort) 0, (ushort) 65416);
          break;
        case TEventIDType.evMButtonDown:
          msg.msg = 519U;
          break;
        case TEventIDType.evMButtonUp:
          msg.msg = 520U;
          break;
        case TEventIDType.evRButtonDown:
          msg.msg = 516U;
          break;
        case TEventIDType.evRButtonUp:
          msg.msg = 517U;
          break;
        default:
          return false;
      }
      // The cursor moves only when a coordinate is non-zero, so a recorded position of exactly (0,
      // 0) leaves the view cursor where it was.
      if (locationX != 0 || locationY != 0)
      {
        cmd.SchView.SetState_PhysicalCursorXY(locationX, locationY);
        cmd.SchView.SetState_CursorX(locationX);
        cmd.SchView.SetState_CursorY(locationY);
      }
      return true;
    }

    /// <summary>
    /// Decodes the newer format, which stores the raw message fields. It returns false only for
    /// null input or a PID other than the one cmd has latched.
    /// </summary>
    public static bool ReadNewMessage(
      CmdInfo cmd,
      JObject dataObject,
      ref WinApi.NativeMessage msg)
    {
      if (dataObject == null)
        return false;
      JToken pidToken = dataObject["PID"];
      int pid = pidToken != null ? pidToken.Value<int>() : 0;
      // The first entry read while cmd.PID is -1 fixes the PID for later entries; a missing PID
      // counts as 0.
      if (cmd.PID == -1)
        cmd.PID = pid;
      if (cmd.PID != pid)
        return false;
      // The handle stays zero unless the entry's Hwnd flag is true, in which case the message
      // targets cmd's window.
      msg.handle = IntPtr.Zero;
      JToken msgToken = dataObject["Msg"];
      int message = msgToken != null ? (int) msgToken.Value<uint>() : 0;
      msg.msg = (uint) message;
      JToken wParamToken = dataObject["WParam"];
      long wParam = wParamToken != null ? wParamToken.Value<long>() : 0L;
      msg.wParam = (IntPtr) wParam;
      JToken lParamToken = dataObject["LParam"];
      long lParam = lParamToken != null ? lParamToken.Value<long>() : 0L;
      msg.lParam = (IntPtr) lParam;
      JToken hwndToken = dataObject["Hwnd"];
      if (hwndToken != null && hwndToken.Value<bool>())
        msg.handle = cmd.Hwnd;
      // Unlike the old format, any mouse message sets the cursor, moving it to (0, 0) when X and Y
      // are absent.
      if (CmdUtils.IsMouseMsg(msg.msg))
      {
        JToken xToken = dataObject["X"];
        int locationX = xToken != null ? xToken.Value<int>() : 0;
        JToken yToken = dataObject["Y"];
        int locationY = yToken != null ? yToken.Value<int>() : 0;
        cmd.SchView.SetState_PhysicalCursorXY(locationX, locationY);
        cmd.SchView.SetState_CursorX(locationX);
        cmd.SchView.SetState_CursorY(locationY);
      }
      return true;
    }

    /// <summary>
    /// Covers 512 (WM_MOUSEMOVE) through 526, plus 1029 to 1031, which MsgDescription names
    /// LButtonDown, LButtonUp and MouseMove.
    /// </summary>
    public static bool IsMouseMsg(uint message) => message >= 512U && message <= 526U || message >= 1029U && message <= 1031U;

    /// <summary>
    /// Key messages are described using the live modifier state from GetShiftState, not a state
    /// recorded with the message. Any code not listed gives "&lt;Unknown&gt;".
    /// </summary>
    public static string MsgDescription(WinApi.NativeMessage msg)
    {
      switch (msg.msg)
      {
        case 15:
          return "PaintMsg";
        case 256:
          return "KeyDown: " + SchDataModel.Instance.Helper.GetDescriptionWithShortCut((uint) msg.wParam, GetShiftState());
        case 257:
          return "KeyUp: " + SchDataModel.Instance.Helper.GetDescriptionWithShortCut((uint) msg.wParam, GetShiftState());
        case 260:
          return "SysKeyDown: " + SchDataModel.Instance.Helper.GetDescriptionWithShortCut((uint) msg.wParam, GetShiftState());
        case 261:
          return "SysKeyUp: " + SchDataModel.Instance.Helper.GetDescriptionWithShortCut((uint) msg.wParam, GetShiftState());
        case 273:
          return "CommandMsg";
        case 275:
          return "TimerMsg";
        case 512:
        case 1031:
          return "MouseMove";
        case 513:
        case 1029:
          return "LButtonDown";
        case 514:
        case 1030:
          return "LButtonUp";
        case 515:
          return "LButtonDoubleClick";
        case 516:
          return "RButtonDown";
        case 517:
          return "RButtonUp";
        case 518:
          return "RButtonDoubleClick";
        case 519:
          return "MButtonDown";
        case 520:
          return "MButtonUp";
        case 522:
          return "MouseWheel";
        case 1036:
          return "AutopanMsg";
        default:
          return "<Unknown>";
      }
    }
  }
}
