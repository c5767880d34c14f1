/*
 * Keeps boolean settings by long key under one of three modes and tells registered listeners when
 * a key's value, as read, changes. Each mutator first records the read values of the keys it
 * affects, then makes its change, then hands each key to NotifyIfChanged. That method compares the
 * new value with the recorded one. It either calls listeners at once or, while BeginUpdate calls
 * outnumber EndUpdate calls, holds the new value in pending until the outermost EndUpdate.
 */
using System.Collections.Generic;
using System.Linq;
using RT_ThreeStatesSettingStorage;

namespace Melnotro.Edp.Classes.ThreeStatesSettingStorage
{
    /// <summary>
    /// A three-state setting: all on, all off, or each key's own value (user defined, where a key
    /// never set reads as off). Listeners hear each key whose value, as read, changes; between
    /// BeginUpdate and the matching EndUpdate they hear the changes once, at the end.
    /// </summary>
    public class ThreeStatesSettingStorage : IUserThreeStatesSettingStorage
    {
        /// <summary>
        /// Per-key values, kept in every mode, so switching back to user defined brings them back;
        /// GetSettingsCount counts them all, including keys stored as false.
        /// </summary>
        private readonly Dictionary<long, bool> values = new Dictionary<long, bool>();
        private readonly List<IUserThreeStateListener> listeners = new List<IUserThreeStateListener>();
        /// <summary>
        /// Latest read value for each key that changed during a batch. A key changed twice is
        /// reported once, with its final value, even when that equals its value before the batch.
        /// </summary>
        private readonly Dictionary<long, bool> pending = new Dictionary<long, bool>();
        private TThreeStatesSetting currentState = TThreeStatesSetting.tssUserDefined;
        /// <summary>
        /// Nesting depth of BeginUpdate; notifications are held back while it is above zero.
        /// </summary>
        private int updateCount;

        public TThreeStatesSetting GetCurrentState() => currentState;

        public void SetCurrentState(TThreeStatesSetting argData)
        {
            // Only stored keys are recorded, so a key never set gets no notification on a mode
            // change, even though it reads true under AllOn and false otherwise.
            var before = values.Keys.ToDictionary(key => key, GetSettingValue);
            currentState = argData;
            foreach (var pair in before)
                NotifyIfChanged(pair.Key, pair.Value);
        }

        public bool GetSettingValue(long argKey)
        {
            switch (currentState)
            {
                case TThreeStatesSetting.tssAllOn:
                    return true;
                case TThreeStatesSetting.tssAllOff:
                    return false;
                default:
                    // A missing key reads false. The dictionary is consulted only here, so a key
                    // stored as false still reads true under AllOn.
                    return values.TryGetValue(argKey, out bool value) && value;
            }
        }

        public void SetSettingValue(long argKey, bool argValue)
        {
            // Under AllOn or AllOff the stored value is not what is read, so storing it is heard
            // by no one now; the change is reported later, when SetCurrentState moves to user
            // defined.
            bool before = GetSettingValue(argKey);
            values[argKey] = argValue;
            NotifyIfChanged(argKey, before);
        }

        public int GetSettingsCount() => values.Count;

        public void ClearSettings()
        {
            var before = values.Keys.ToDictionary(key => key, GetSettingValue);
            // Under AllOn or AllOff, clearing changes no value as read, so no listener is called.
            values.Clear();
            foreach (var pair in before)
                NotifyIfChanged(pair.Key, pair.Value);
        }

        public void BeginUpdate() => updateCount++;

        public void EndUpdate()
        {
            // An EndUpdate with no open BeginUpdate is ignored instead of driving the count
            // negative; inner EndUpdates only decrement.
            if (updateCount == 0 || --updateCount > 0)
                return;
            // Pending is copied and cleared before listeners run, so a listener that changes
            // settings is notified directly and never writes into the dictionary being enumerated.
            var changes = pending.ToList();
            pending.Clear();
            foreach (var change in changes)
                Notify(change.Key, change.Value);
        }

        public void RegisterListener(IUserThreeStateListener argListener)
        {
            if (argListener != null && !listeners.Contains(argListener))
                listeners.Add(argListener);
        }

        public void UnregisterListener(IUserThreeStateListener argListener) => listeners.Remove(argListener);

        private void NotifyIfChanged(long key, bool before)
        {
            bool after = GetSettingValue(key);
            if (after == before)
                return;
            if (updateCount > 0)
                pending[key] = after;
            else
                Notify(key, after);
        }

        private void Notify(long key, bool value)
        {
            // Listeners are copied first, so one may register or unregister inside ValueChanged
            // without breaking the loop.
            foreach (var listener in listeners.ToList())
                listener.ValueChanged(key, value);
        }
    }
}
