/*
 * Groups nets under a class name and converts them into a PCB object class of net kind, whose
 * members are the nets' names.
 */
namespace Melnotro.Importers.Expedition;

using RT_PCB;

public static class MENetClass
{
/*---------------------------------------------------------------------------*/
public class TMENetClass
{
    public TMENetClass(string netClassName)
    {
        fName = netClassName;
        fNets = [];
        fADNet = null;
    }

    private string fName;

    /// <summary>
    /// Only AddNet adds to this list, and it takes TMENet, so the cast in Translate holds.
    /// </summary>
    private List<object> fNets;

    private IPCB_Net fADNet;

    /// <summary>
    /// Members are added by name, so the nets need not have been translated first.
    /// </summary>
    public IPCB_ObjectClass Translate()
    {
        var objectClass = PcbTranslateUtils.BuildADObjectClass();
        objectClass.SetState_MemberKind(TClassMemberKind.eClassMemberKind_Net);
        objectClass.SetState_Name(fName);
        var index = 0;
        var netCount = fNets.Count;
        while (index < netCount)
        {
            var tMENet = (MENet.TMENet)fNets[index];
            objectClass.AddMemberByName(tMENet.Name);
            index++;
        }
        return objectClass;
    }

    public void AddNet(MENet.TMENet net)
    {
        fNets.Add(net);
    }

    public IPCB_Net ADNet
    {
        get
        {
            return fADNet;
        }
        set
        {
            fADNet = value;
        }
    }

    public string Name
    {
        get
        {
            return fName;
        }
    }
}

/*---------------------------------------------------------------------------*/
}
