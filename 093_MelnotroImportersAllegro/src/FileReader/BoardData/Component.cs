/*
 * Immutable record pairing a device type name with a package symbol name and its StepFile, plus
 * the id inherited from BaseObject.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public class Component : BaseObject
    {
        public Component(string deviceType, string packageSymbolName, StepFile stepFile)
        {
            DeviceType = deviceType;
            PackageSymbolName = packageSymbolName;
            StepFile = stepFile;
        }

        public string DeviceType { get; }
        public string PackageSymbolName { get; }
        public StepFile StepFile { get; }
    }
}
