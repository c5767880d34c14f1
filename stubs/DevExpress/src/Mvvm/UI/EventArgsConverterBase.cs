// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Mvvm.UI {
    /// <summary>
    /// Turns an event's arguments into the parameter of the command an event is bound to.
    /// </summary>
    public interface IEventArgsConverter {
        object Convert(object sender, object args);
    }

    /// <summary>
    /// A converter of one kind of event arguments; other arguments convert to null.
    /// </summary>
    public abstract class EventArgsConverterBase<TArgs> : IEventArgsConverter {
        public object Convert(object sender, object args) => args is TArgs typed ? Convert(sender, typed) : null;

        protected abstract object Convert(object sender, TArgs args);
    }
}
