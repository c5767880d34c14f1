/*
 * Declares indexed access to string entries, a lookup of an entry by value, and two state strings.
 */
namespace Melnotro.WorkspaceManager.DataModel;

internal interface IHarnessDescriptor
{
    string Entries(int aIndex);
    string GetState_HarnessID();
    int EntryCount();
    bool FindEntry(string aEntry, ref int aIndex);
    string GetState_DocumentName();
}
