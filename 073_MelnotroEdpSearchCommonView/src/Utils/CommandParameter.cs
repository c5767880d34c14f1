namespace Melnotro.Edp.Search.Common.View.Utils
{
    /// <summary>
    /// What an event hands its command: the sender, the event's arguments and the value taken
    /// from them (a data row, a data context).
    /// </summary>
    public class CommandParameter
    {
        public CommandParameter(object sender, object eventArgs, object value)
        {
            Sender = sender;
            EventArgs = eventArgs;
            Value = value;
        }

        public object Sender { get; }

        public object EventArgs { get; }

        public object Value { get; }
    }
}
