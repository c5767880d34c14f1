/*
 * Builds net classes from a nets file reader. ReadNets maps the net ids in "PCBNetName" to TMENet
 * objects found by name in the net definitions; CreateNetClasses then reads "NetClass" items, each
 * naming a class for the net with that index, and groups nets by class name. Slot 0 of fNetClasses
 * is kept null, and the lookup and export loops start at 1. Progress goes through
 * TranslateUtils.Gv_Handler, which is used without a null check, so it must be set.
 */
namespace Melnotro.Importers.Expedition;

using RT_PCB;

public static class MENetClassDefs
{
/* =============================================================================
   NetClassDefs
   ============================================================================= */
public class TMENetClassDefs
{
    public TMENetClassDefs()
    {
        TMENetClassDefsInit();
    }

    private _Items items;

    protected void TMENetClassDefsInit()
    {
        items = new _Items(this);
    }

    private MENetClass.TMENetClass Get(int index)
    {
        return fNetClasses[index];
    }

    private void Put(int index, MENetClass.TMENetClass netClass)
    {
        fNetClasses[index] = netClass;
    }

    /// <summary>
    /// Returns a reference to the field; both Items and this[] route to Get and Put on fNetClasses.
    /// </summary>
    public ref _Items Items { get { return ref items; } }

    /// <summary>
    /// Returns null when "PCBNetName" is empty; otherwise an array indexed by net id. For ids 0 and
    /// 3 the length is 4, slots 1 and 2 stay null, and a slot is also null when FindNetByName finds
    /// nothing.
    /// </summary>
    private MENet.TMENet[] ReadNets(MEReader.TMEReader mEReaderNets, MENetDefs.TMENetDefs netDefs)
    {
        MEReader.TSection section = null;
        MENet.TMENet[] nets = null;
        section = mEReaderNets.FindSection("PCBNetName");
        MENet.TMENet[] result = null;
        if (MEReader.IsSectionEmpty(section))
        {
            return result;
        }
        Array.Resize(ref nets, 1);
        for (var i = 0; i <= section.Data.Count - 1; i++)
        {
            var netName = section.Data[i].AsString();
            var netID = section.Data[i].FIndex;
            // The array only grows, to fit the largest id seen so far; ids need not ascend.
            if (netID + 1 > nets.Length)
            {
                Array.Resize(ref nets, netID + 1);
            }
            var tMENet = netDefs.FindNetByName(netName);
            nets[netID] = tMENet;
        }
        result = nets;
        return result;
    }


    /// <summary>
    /// Slot 0 is a null placeholder; real classes start at index 1.
    /// </summary>
    private MENetClass.TMENetClass[] fNetClasses = Array.Empty<MENetClass.TMENetClass>();

    #region Items [] property

    public MENetClass.TMENetClass this[int index]
    {
        get { return Get(index); }
        set { Put(index, value); }
    }

    public struct _Items
    {
        private readonly TMENetClassDefs outer;

        public _Items(TMENetClassDefs outer)
        {
            this.outer = outer;
        }

        public MENetClass.TMENetClass this[int index]
        {
            get { return outer.Get(index); }
            set { outer.Put(index, value); }
        }
    }

    #endregion

    /// <summary>
    /// Nets are read first; when "NetClass" is empty this returns and earlier classes are kept.
    /// Otherwise the array is reset to the single null slot, which discards them.
    /// </summary>
    public void CreateNetClasses(MEReader.TMEReader mEReaderNets, MENetDefs.TMENetDefs netDefs)
    {
        MEReader.TSection section;
        var nets = ReadNets(mEReaderNets, netDefs);
        // => Net Class
        section = mEReaderNets.FindSection("NetClass");
        if (MEReader.IsSectionEmpty(section))
        {
            return;
        }
        TranslateUtils.Gv_Handler.PercentBegin(section.Data.Count - 1);
        TranslateUtils.Gv_Handler.StatusText1 = "Analyzing Net Classes...";
        Array.Resize(ref fNetClasses, 1);
        fNetClasses[0] = null;
        foreach (var item in section.Data)
        {
            var netClassName = item.AsString();
            var netIndex = item.FIndex;
            // A net class item whose index is beyond the nets array, or with nets null, has no
            // net.
            var tMENet = nets != null && netIndex < nets.Length ? nets[netIndex] : null;
            if (tMENet != null)
            {
                // Classes are created on first use, so items "PWR" for net 2 and "PWR" for net 5
                // give one class holding both nets; progress advances only for items that have a
                // net.
                var tMENetClass = FindNetClassByName(netClassName);
                if (tMENetClass == null)
                {
                    tMENetClass = new MENetClass.TMENetClass(netClassName);
                    Array.Resize(ref fNetClasses, fNetClasses.Length + 1);
                    fNetClasses[fNetClasses.Length - 1] = tMENetClass;
                }
                tMENetClass.AddNet(tMENet);
                TranslateUtils.Gv_Handler.PercentInc(1);
            }
        }
        TranslateUtils.Gv_Handler.PercentEnd();
    }

    /// <summary>
    /// Exports classes in creation order; the progress range Length - 1 equals the number of real
    /// classes.
    /// </summary>
    public void ImportToAD(RT_PCB.IPCB_Board board)
    {
        TranslateUtils.Gv_Handler.StatusText1 = "Create Net Classes...";
        TranslateUtils.Gv_Handler.PercentBegin(fNetClasses.Length - 1);
        for (var i = 1; i <= fNetClasses.Length - 1; i++)
        {
            var tMENetClass = fNetClasses[i];
            if (tMENetClass != null)
            {
                var objectClass = tMENetClass.Translate();
                if (objectClass != null)
                {
                    board.AddPCBObject(objectClass);
                }
                TranslateUtils.Gv_Handler.PercentInc(1);
            }
        }
        TranslateUtils.Gv_Handler.PercentEnd();
    }

    /// <summary>
    /// Case-sensitive, exact name comparison over slots 1 and up; returns null when no class
    /// matches.
    /// </summary>
    public MENetClass.TMENetClass FindNetClassByName(string netClassName)
    {
        MENetClass.TMENetClass result = null;
        for (var i = 1; i <= fNetClasses.Length - 1; i++)
        {
            var tMENetClass = fNetClasses[i];
            if (tMENetClass is not null && string.Equals(tMENetClass.Name, netClassName))
            {
                result = tMENetClass;
                break;
            }
        }
        return result;
    }
}

/*---------------------------------------------------------------------------*/
}
