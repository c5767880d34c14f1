/*
 * Checks a part's pins for consistency between its display modes, where each mode from 0 to 255
 * holds its own pin list. The constructor copies every mode's pins into a PinListsArray, and both
 * check methods then work only on that copy. CheckPinIntegrityAcrossModes reports pins found in no
 * other mode and pins absent from a later mode, using each pin's Used flag as scratch state that
 * it clears before and after. CheckCommonPinsInModes reports repeated pins within a single mode.
 */
using DXP;
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DisplayModeChecker
    {
        /// <summary>
        /// Per-mode pin lists for the part; a mode with no pins is null here, which every loop
        /// checks before use.
        /// </summary>
        protected PinListsArray allPartPins;
        public DisplayModeChecker(Part aPart)
        {
            allPartPins = new PinListsArray(aPart);
            GetAllPinsFromPart(aPart);
        }
        protected void GetAllPinsFromPart(Part aPart)
        {
            // Clearing first means a second call rebuilds the copy instead of appending
            // duplicates.
            allPartPins.ResetAndDeleteAll();
            // An int counter is used because a byte counter could never exceed 255, so the loop
            // would not end.
            for (int displayMode = 0; displayMode <= 255; ++displayMode)
            {
                if (aPart.AllPins[(byte)displayMode] == null)
                    continue;
                int numberOfPins = aPart.AllPins[(byte)displayMode].Count;
                for (int pinIndex = 0; pinIndex < numberOfPins; ++pinIndex)
                    allPartPins.Add((Pin)aPart.AllPins[(byte)displayMode][pinIndex]);
            }
        }
        public void CheckPinIntegrityAcrossModes()
        {
            // find pins that are not common across modes:
            if (allPartPins.ModeCount <= 1)
                return;
            // Fewer than two modes leave nothing to compare, so the method returns above. Used
            // flags are cleared here so marks from an earlier call cannot hide a pin.
            SetState_Pins_NotUsed();
            // Pass one: for each pair of modes with current before next, a pin present in both
            // gets Used set on both copies, so afterwards Used means "appears in at least one
            // other mode".
            for (int currentMode = 0; currentMode < 255; ++currentMode)
            {
                if (allPartPins[(byte)currentMode] == null)
                    continue;

                for (int nextMode = currentMode + 1; nextMode <= 255; ++nextMode)
                {
                    if (allPartPins[(byte)nextMode] == null) 
                        continue;

                    int np = allPartPins[(byte)currentMode].Count;
                    for (int pinIndex = 0; pinIndex < np; ++pinIndex)
                    {
                        Pin pin = (Pin)allPartPins[(byte)currentMode][pinIndex];
                        int matchIndex = 0;           
                        if (allPartPins[(byte)nextMode].Find(pin, ref matchIndex))
                        {
                            ((Pin)allPartPins[(byte)nextMode][matchIndex]).SetState_Used();
                            pin.SetState_Used();
                        }
                    }
                }
            }

            // Pass two: a pin still not Used was never matched. Example: modes 0 and 1 with pins
            // {1,2} and {1,3} mark pin 1 in both, then report pin 2 as extra in mode 0 and pin 3
            // as extra in mode 1.
            for (int currentMode = 0; currentMode < 255; ++currentMode)
            {
                if (allPartPins[(byte)currentMode] == null)
                    continue;
                int nCount = allPartPins[(byte)currentMode].Count;
                for (int pinIndex = 0; pinIndex < nCount; ++pinIndex)
                {
                    var pin = (Pin)allPartPins[(byte)currentMode][pinIndex];
                    if (!pin.Used)
                        CreateViolations.CreateViolation_ExtraPinInComponentDisplayMode(allPartPins.OwnerPart.OwnerDocument, pin, (byte)currentMode);
                }
            }

            // Pass three: only pins matched in pass one are looked up in later modes, and a failed
            // lookup reports the pin as missing from that later mode.
            for (int currentMode = 0; currentMode < 255; ++currentMode)
            {
                if (allPartPins[(byte)currentMode] == null)
                    continue;

                for (int nextMode = currentMode + 1; nextMode <= 255; ++nextMode)
                {
                    if (allPartPins[(byte)nextMode] == null)
                        continue;
                    int nCount = allPartPins[(byte)currentMode].Count;
                    for (int pinIndex = 0; pinIndex < nCount; ++pinIndex)
                    {
                        var currentModePin = (Pin)allPartPins[(byte)currentMode][pinIndex];
                        if (currentModePin.Used)
                        {
                            var matchIndex = 0;
                            if (!allPartPins[(byte)nextMode].Find(currentModePin, ref matchIndex))
                                CreateViolations.CreateViolation_MissingPinInComponentDisplayMode(
                                    allPartPins.OwnerPart.OwnerDocument, currentModePin, (byte)nextMode);
                            else
                                currentModePin.SetState_NotUsed();
                        }
                    }
                }
            }
            // Leaves the flags cleared so this check's marks do not reach other code.
            SetState_Pins_NotUsed();
        }
        public void CheckCommonPinsInModes()
        {
            // Only an empty array is skipped; a single mode is still checked for repeats.
            if (allPartPins.ModeCount < 1)
                return;

            for (int displayMode = 0; displayMode < 255; ++displayMode)
            {
                if (allPartPins[(byte)displayMode] == null)
                    continue;
                var numberOfPins = allPartPins[(byte)displayMode].Count;
                // Only neighbouring entries are compared, so a repeat is reported only when the
                // equal pins sit next to each other; lists with fewer than two pins skip the loop.
                for (int index = 0; index <= numberOfPins - 2; index++)
                {
                    var firstPin = (Pin)allPartPins[(byte)displayMode][index];
                    var secondPin = (Pin)allPartPins[(byte)displayMode][index + 1];
                    if (firstPin == null || secondPin == null) continue;

                    // Both the ID and the pin number must match the neighbour's.
                    if (StringUtils.SameText(firstPin.ID, secondPin.ID) && StringUtils.SameText(firstPin.PinNumber, secondPin.PinNumber))
                        CreateViolations.CreateViolation_DuplicatePinsInComponent(firstPin.OwnerDocument, firstPin, secondPin);
                }
            }
        }
        protected void SetState_Pins_NotUsed()
        {
            for (int displayMode = 0; displayMode <= 255; ++displayMode)
                allPartPins[(byte)displayMode]?.SetState_NotUsed();
        }
    }
}
