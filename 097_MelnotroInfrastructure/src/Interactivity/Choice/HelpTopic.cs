namespace Melnotro.Infrastructure.Interactivity.Choice
{
    /// <summary>
    /// A help page a question can point to: the help context (a module name) and the topic in it.
    /// </summary>
    public class HelpTopic
    {
        public HelpTopic(string context, string topic)
        {
            Context = context;
            Topic = topic;
        }

        public string Context { get; }
        public string Topic { get; }
    }
}
