/*
 * Works out how an IEEE symbol on a pin is oriented, mirrored and placed, using the pin's
 * orientation and location. Results come back through out parameters, and nothing is stored.
 * Orientation follows the pin for 90 and 270 and is 0 otherwise, with symbol-specific overrides.
 * Mirror is set for 180 and 270. Location is the pin location plus a per-symbol offset, which is
 * then passed with the pin orientation to GeometryUtils.RotateLocation.
 */
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils;

public static class PinSymbolUtils
{
    /// <summary>
    /// Later checks override earlier ones. BUBBLE at eRotate0 gives eRotate90. out_left_01 or
    /// eOpenCollector at eRotate90 gives eRotate180, while at eRotate270 they stay eRotate270.
    /// Other pins at eRotate180 give eRotate0.
    /// </summary>
    public static void SetState_SymbolOrientation(TIeeeSymbol symbol, TRotationBy90 pinOrientation, out TRotationBy90 symbolOrientation)
    {
        if (pinOrientation == TRotationBy90.eRotate90 || pinOrientation == TRotationBy90.eRotate270)
        {
            symbolOrientation = pinOrientation;
        }
        else
        {
            symbolOrientation = TRotationBy90.eRotate0;
        }

        if (symbol == TIeeeSymbol.BUBBLE && pinOrientation == TRotationBy90.eRotate0)
        {
            symbolOrientation = TRotationBy90.eRotate90;
        }

        if(symbol == TIeeeSymbol.out_left_01 || symbol == TIeeeSymbol.eOpenCollector)
        {
            if(pinOrientation == TRotationBy90.eRotate90)
            {
                symbolOrientation = TRotationBy90.eRotate180;
            }
        }
    }

    public static void SetState_SymbolMirror(TRotationBy90 pinOrientation, out bool symbolMirror)
    {
        // Example: eRotate180 and eRotate270 give true; eRotate0 and eRotate90 give false.
        symbolMirror = pinOrientation == TRotationBy90.eRotate180 || pinOrientation == TRotationBy90.eRotate270;
    }

    public static void SetState_SymbolLocation(TIeeeSymbolPosition symbolPosition, bool symbolMirror, TIeeeSymbol symbol, TRotationBy90 pinOrientation, TLocation pinLocation, out TLocation symbolLocation)
    {
        // Symbols not named in the switch keep a zero offset.
        var xShift = 0;
        var yShift = 0;

        // Offsets are written as multiples of 1000, so bubbleXShift is 300000.
        const int bubbleXShift = 300 * 1000;
        const int lineXShiftForTerminatorDot = 600 * 1000;
        const int terminatorDotXShift = 400 * 1000;
        const int terminatorClockXShift = 200 * 1000;
        const int active_high_output_XShift = 400 * 1000;
        const int active_low_input_XShift = 200 * 1000;
        const int open_collectorXShift = 1800 * 1000;
        const int YShift_for_switches = 400 * 1000;
        const int hysteresisXShift = 800 * 1000;
        const int lineXShiftForOpenLeft = 600 * 1000;
        const int shift_mem01 = 900 * 1000;
        const int shift_mem02 = 400 * 1000;
        const int shift_mem03 = 900 * 1000;
        const int shift_mem04 = 1200 * 1000;
        const int shift_mem05 = 600 * 1000;
        const int open_emitter_XShift = 800 * 1000;
        const int root_diodeXShift = 400 * 1000;
        const int root_diodeYShift = 500 * 1000;

        switch (symbol)
        {
            case TIeeeSymbol.BUBBLE:
                xShift = bubbleXShift;
                yShift = 0;
                break;
            case TIeeeSymbol.eDot:
                xShift = 0;
                yShift = 0;
                break;
            case TIeeeSymbol.TERMINATOR_DOT:
                xShift = lineXShiftForTerminatorDot;
                yShift = 0;
                break;

            case TIeeeSymbol.TERMINATOR_CLOCK:
                xShift = -terminatorDotXShift;
                yShift = 0;
                break;
            case TIeeeSymbol.positive_edge_clock:
                xShift = -terminatorClockXShift;
                yShift = 0;
                break;

            case TIeeeSymbol.rectangle_up:
            case TIeeeSymbol.rectangle_down:
            case TIeeeSymbol.eHiz:
            case TIeeeSymbol.eAnalogSignalIn:
            case TIeeeSymbol.io_mode:
            case TIeeeSymbol.eInputOutput:
            case TIeeeSymbol.active_high_output:
                xShift = -active_high_output_XShift;
                yShift = 0;
                break;
            case TIeeeSymbol.signal_flow_down:
                xShift = -open_emitter_XShift;
                yShift = -root_diodeXShift;
                // For pins at 180 or 270 the Y offset is negated. For example, eOpenCollector at
                // eRotate180 gets yShift +400000 instead of -400000.
                if(pinOrientation == TRotationBy90.eRotate180 || pinOrientation == TRotationBy90.eRotate270)
                {
                    yShift = -yShift;
                }
                break;
            case TIeeeSymbol.signal_flow_up:
                xShift = -open_emitter_XShift;
                yShift = -root_diodeYShift;
                if (pinOrientation == TRotationBy90.eRotate180 || pinOrientation == TRotationBy90.eRotate270)
                {
                    yShift = -yShift;
                }
                break;

            case TIeeeSymbol.eActiveLowInput:
                xShift = -active_low_input_XShift;
                yShift = 0;
                break;

            case TIeeeSymbol.eOpenCollector:
                xShift = -open_collectorXShift;
                yShift = -YShift_for_switches;
                if (pinOrientation == TRotationBy90.eRotate180 || pinOrientation == TRotationBy90.eRotate270)
                {
                    yShift = -yShift;
                }
                break;

            case TIeeeSymbol.eSchmitt:
                xShift = -hysteresisXShift;
                yShift = 0;
                break;
            case TIeeeSymbol.curved_negative_edge_input:
                xShift = lineXShiftForOpenLeft;
                yShift = 0;
                break;
            case TIeeeSymbol.into_shape_01:
            case TIeeeSymbol.out_left_01:
                xShift = shift_mem01;
                yShift = shift_mem02;
                if (pinOrientation == TRotationBy90.eRotate180 || pinOrientation == TRotationBy90.eRotate270)
                {
                    yShift = -yShift;
                }
                break;
            case TIeeeSymbol.into_shape_03:
                xShift = shift_mem03;
                yShift = 0;
                break;
            case TIeeeSymbol.out_right_shape_04:
                xShift = shift_mem04;
                yShift = 0;
                break;
            case TIeeeSymbol.out_left_shape_05:
                xShift = shift_mem05;
                yShift = 0;
                break;

        }

        // The offset is added before rotation, so BUBBLE on a pin at (1000000, 0) gives (1300000,
        // 0) before RotateLocation.
        symbolLocation = new TLocation { X = pinLocation.X + xShift, Y = pinLocation.Y + yShift };

        symbolLocation = GeometryUtils.RotateLocation(pinLocation, pinOrientation, symbolLocation);
    }
}
