/*
 * Groups a part's pins into lists keyed by their DisplayMode byte, in a 256-slot array whose slots
 * are created only when a pin of that mode is first added. ModeCount counts the slots in use, and
 * the two reset methods empty every slot and set it back to zero.
 */
namespace Melnotro.WorkspaceManager.DataModel;

#region PinListsArray
internal class PinListsArray
{
    public Part OwnerPart;
    public int ModeCount;
    /// <summary>
    /// One slot per possible byte value, so any DisplayMode (0 to 255) indexes it directly; unused
    /// slots stay null.
    /// </summary>
    protected ConnectiveList[] pinsList = new ConnectiveList[256];

    public PinListsArray(Part aPart)
    {
        OwnerPart = aPart;
        ModeCount = 0;
    }

    /// <summary>
    /// Unlike ResetAndDeleteAll, this calls FreeAll on each list rather than DeleteAll.
    /// </summary>
    protected void ResetAndDestroyAll()
    {
        //Delete all of the lists
        for (var i = 0; i <= 255; i++) //Include index 255
            if (pinsList[i] != null)
            {
                pinsList[i].FreeAll();
                pinsList[i] = null;
            }

        ModeCount = 0; //Reset the mode count to 0
    }

    /// <summary>
    /// Clears the target first, then replicates every pin into the target part's document and
    /// reassigns it to that part, so Add files each copy under its own mode.
    /// </summary>
    public void ReplicatePinsInto(PinListsArray aPinListsArray)
    {
        aPinListsArray.ResetAndDeleteAll();
        for (var m = 0; m <= 255; m++) //Include index 255
            pinsList[m]?.ForEach(item =>
            {
                if (item is Pin aPin)
                {
                    var newPinDuplicate = (Pin)aPin.Replicate(aPinListsArray.OwnerPart.OwnerDocument);
                    newPinDuplicate.Part = aPinListsArray.OwnerPart; //Set the part
                    aPinListsArray.Add(newPinDuplicate);
                }
            });
    }

    /// <summary>
    /// Returns null for a mode that has never received a pin.
    /// </summary>
    public ConnectiveList this[byte aMode]
    {
        get => pinsList[aMode];
    }

    /// <summary>
    /// The first pin of a mode creates that mode's list and increments ModeCount; later pins of the
    /// same mode are only appended.
    /// </summary>
    public void Add(Pin aPin)
    {
        if (pinsList[aPin.DisplayMode] == null)
        {
            pinsList[aPin.DisplayMode] = new ConnectiveList(OwnerPart.OwnerDocument,
                InstanceUtils.ComparePins,
                DXP.Types.TDuplicates.dupAccept,
                10,
                50);
            ModeCount++;
        }

        pinsList[aPin.DisplayMode].Add(aPin);
    }

    public void ResetAndDeleteAll()
    {
        //Delete all of the lists
        for (var i = 0; i <= 255; i++) //Include index 255
            if (pinsList[i] != null)
            {
                pinsList[i].DeleteAll();
                pinsList[i] = null;
            }

        ModeCount = 0; //Reset the mode count to 0
    }

    public ConnectiveList PinArray(byte aMode)
    {
        return pinsList[aMode];
    }
}
#endregion
