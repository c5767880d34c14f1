namespace Melnotro.Dxp.Edms.DictionariesManager.Properties
{
    /// <summary>
    /// The texts of the dictionaries manager's page and dialog.
    /// </summary>
    public static class Resources
    {
        public static string AFSDictionariesManageDictionariesHLink => "Manage Dictionaries";

        /// <summary>{0}: the server type's name as the user sees it.</summary>
        public static string AFSDictionariesManageDictionariesConfirmation => "Dictionaries are managed in the browser interface of your {0}. Open it now?";

        public static string AFSDictionariesManageDictionariesLearnMore => "Learn more";
    }
}
