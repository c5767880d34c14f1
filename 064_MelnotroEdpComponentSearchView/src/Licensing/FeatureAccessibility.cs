namespace Melnotro.Edp.ComponentSearch.View.Licensing
{
    /// <summary>
    /// The features of the connected server the panel may use, as the server's user info allows them.
    /// </summary>
    internal static class FeatureAccessibility
    {
        public static bool IsMelnotroAfsGenericComponentsFeatureAllowed()
            => EDP.Utils.GetDXPServerManager()?.GetUserInfo()?.FeatureAllowed("Melnotro_AFS_GenericComponents") == true;
    }
}
