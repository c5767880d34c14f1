/*
 * Holds a sheet record that pairs an ID string with a name string, both set by the constructor and
 * writable afterward.
 */
namespace Melnotro.Importer.Expedition.Ces
{
  public static class MDX_SchTypes
  {
    //----------------------------------------------------------------------------------------------

    public class TMdXSchSheet
    {
      public string FID;
      public string FName;

      public TMdXSchSheet(string aID, string aName)
      {
        FID = aID;
        FName = aName;
      }
    }
  }
}
