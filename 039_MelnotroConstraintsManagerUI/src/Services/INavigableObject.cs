namespace Melnotro.ConstraintsManager.UI.Services
{
    /// <summary>
    /// An object that can save where it is and later return to that place, using a
    /// NavigationObject.
    /// </summary>
    public interface INavigableObject
    {
        /// <summary>
        /// Get navigation object
        /// </summary>
        /// <returns></returns>
        NavigationObject GetNavigationObject();

        /// <summary>
        /// Navigate
        /// </summary>
        /// <param name="navigationObject"></param>
        void Navigate(NavigationObject navigationObject);
    }
}
