using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.Services
{
    /// <summary>
    /// The specifications built into the analyzer, and the ids of those the user hid.
    /// </summary>
    internal interface IBuiltInSpecificationsProvider
    {
        IEnumerable<ISimSpecificationDataModel> ReadBuiltInSpecifications();

        void SaveHiddenSpecificationsIds(string[] specificationsId);
    }
}
