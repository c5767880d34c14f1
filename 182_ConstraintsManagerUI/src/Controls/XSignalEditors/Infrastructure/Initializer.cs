namespace ConstraintsManager.UI.Controls.XSignalEditors.Infrastructure
{
    /// <summary>
    /// Sets a one-time flag; calls after the first return at once.
    /// </summary>
    public static class Initializer
    {
        private static bool IsControlInitialized { get; set; }

        /// <summary>
        /// Class provided on initial call for variables configuration for further work
        /// </summary>
        public static void InitializeComponent()
        {
            if (IsControlInitialized)
            {
                return;
            }
            IsControlInitialized = true;
        }
    }
}
