namespace PartSource.Interface.Preference
{
    /// <summary>
    /// Gives a part source the user's current preferences, of the source's own preference type.
    /// </summary>
    public interface IPartSourcePreferenceManager
    {
        object GetPreferences();
    }
}
