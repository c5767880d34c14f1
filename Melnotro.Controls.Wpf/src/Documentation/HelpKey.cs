namespace Melnotro.Controls.Wpf.Documentation
{
    /// <summary>
    /// Names the help topic of a view: the help server (the program area), the view and, when the
    /// view has several, the topic inside it.
    /// </summary>
    public class HelpKey
    {
        public HelpKey(string serverName, string viewName, string topic = null)
        {
            ServerName = serverName;
            ViewName = viewName;
            Topic = topic;
        }

        public string ServerName { get; }

        public string ViewName { get; }

        public string Topic { get; }
    }
}
