using System;

namespace Melnotro.Infrastructure.Collections
{
    public delegate void DictionaryChangedEventHandler(object sender, DictionaryChangedEventArgs e);

    /// <summary>
    /// A dictionary that reports its changes.
    /// </summary>
    public interface INotifyDictionaryChanged
    {
        event DictionaryChangedEventHandler DictionaryChanged;
    }

    public enum DictionaryChangedAction
    {
        Add,
        Remove,
        Replace,
        Reset
    }

    /// <summary>
    /// What changed in a dictionary: the key (none for Reset) and the values before and after.
    /// </summary>
    public class DictionaryChangedEventArgs : EventArgs
    {
        public DictionaryChangedEventArgs(DictionaryChangedAction action, object key, object oldValue, object newValue)
        {
            Action = action;
            Key = key;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public DictionaryChangedAction Action { get; }
        public object Key { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }
}
