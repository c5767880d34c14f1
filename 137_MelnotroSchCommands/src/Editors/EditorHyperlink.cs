namespace Melnotro.Sch.Commands.Editors
{
    using SCHInterfaces;

    /// <summary>
    /// Class for editing Hyperlink object through dialog.
    /// </summary>
    public class EditorHyperlink : EditorLabel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditorHyperlink"/>
        /// class.
        /// </summary>
        /// <param name="preferences">Current preferences.</param>
        public EditorHyperlink(IPreferences preferences) : base(preferences)
        {
        }
    }
}
