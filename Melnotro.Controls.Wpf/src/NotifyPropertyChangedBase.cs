using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged, and its Set helpers store a new value only
    /// when it differs from the old one, then notify (and run a follow-up action).
    /// </summary>
    public abstract partial class NotifyPropertyChangedBase : INotifyPropertyChanged, INotifyPropertyChanging
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>Tells the listeners that <paramref name="propertyName"/> is about to change.</summary>
        protected virtual void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>Stores <paramref name="value"/> and notifies; false when the value was already there.</summary>
        protected virtual bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>As <see cref="Set{T}"/>, then runs <paramref name="onChanged"/> when the value changed.</summary>
        /// <summary>Sets the field and raises the change even when the value is the same.</summary>
        protected void UnconditionalSet<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            OnPropertyChanged(propertyName);
        }

        protected bool SetAndRun<T>(ref T field, T value, Action onChanged, [CallerMemberName] string propertyName = null)
        {
            if (!Set(ref field, value, propertyName))
                return false;
            onChanged?.Invoke();
            return true;
        }

        /// <summary>As <see cref="Set{T}"/>, then runs <paramref name="onChanged"/> with the new value when it changed.</summary>
        protected bool SetAndRun<T>(ref T field, T value, Action<T> onChanged, [CallerMemberName] string propertyName = null)
        {
            if (!Set(ref field, value, propertyName))
                return false;
            onChanged?.Invoke(value);
            return true;
        }

        /// <summary>Stores and notifies the value, and runs <paramref name="onSet"/> with it, changed or not.</summary>
        protected void UnconditionalSetAndRun<T>(ref T field, T value, Action<T> onSet, [CallerMemberName] string propertyName = null)
        {
            Set(ref field, value, propertyName);
            onSet?.Invoke(value);
        }

        /// <summary>As <see cref="Set{T}"/>, then starts <paramref name="onChanged"/> when the value changed.</summary>
        protected bool SetAndRunTask<T>(ref T field, T value, Func<Task> onChanged, [CallerMemberName] string propertyName = null)
        {
            if (!Set(ref field, value, propertyName))
                return false;
            onChanged?.Invoke();
            return true;
        }

        /// <summary>
        /// Runs the task and waits for it; a failure is written to the trace, not thrown (callers
        /// are often event handlers). With <paramref name="joinRunning"/>, a task of the same name
        /// that still runs is waited for instead of starting another.
        /// </summary>
        protected async Task ExecuteTaskAsync(Func<Task> task, string taskName = null, bool joinRunning = false)
        {
            Task running;
            lock (runningTasks)
            {
                if (!joinRunning || taskName == null || !runningTasks.TryGetValue(taskName, out running))
                {
                    running = task();
                    if (taskName != null)
                        runningTasks[taskName] = running;
                }
            }

            try
            {
                await running;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceError($"{GetType().Name}: {taskName ?? "task"} failed: {e}");
            }
            finally
            {
                lock (runningTasks)
                {
                    if (taskName != null && runningTasks.TryGetValue(taskName, out var current) && current == running)
                        runningTasks.Remove(taskName);
                }
            }
        }

        private readonly Dictionary<string, Task> runningTasks = new Dictionary<string, Task>();

        /// <summary>Stores the value and, when it changed, notifies every name given.</summary>
        protected bool SetAndNotifyChangedProperties<T>(ref T field, T value, params string[] propertyNames)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            foreach (var name in propertyNames)
                OnPropertyChanged(name);
            return true;
        }
    }
}
