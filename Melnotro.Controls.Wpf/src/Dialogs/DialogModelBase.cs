using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Melnotro.Controls.Wpf.Documentation;

namespace Melnotro.Controls.Wpf.Dialogs
{
    /// <summary>
    /// Model of a dialog frame around a content view: its caption, where it keeps its placement,
    /// its help topic, its default size and when OK may be pressed. The content asks the frame to
    /// close with OK through <see cref="OnDialogAcceptRequested"/>.
    /// </summary>
    public abstract class DialogModelBase : INotifyPropertyChanged
    {
        private bool isButtonsVisible = true;

        protected DialogModelBase(string name)
        {
            Name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised when the content asks the dialog to close as accepted.</summary>
        public event Action DialogAcceptRequested;

        /// <summary>The dialog caption.</summary>
        public string Name { get; }

        /// <summary>Registry key under which the dialog keeps its size and position; null keeps none.</summary>
        public virtual string SettingsKey => null;

        public virtual HelpKey HelpKey => null;

        /// <summary>Whether OK may be pressed now; null means always.</summary>
        public virtual Func<bool> CanAcceptFunc => null;

        public virtual double? DefaultWidth => null;

        public virtual double? DefaultHeight => null;

        public virtual bool IsOkButtonDefault => true;

        /// <summary>Whether the frame shows its OK and Cancel buttons.</summary>
        public bool IsButtonsVisible
        {
            get => isButtonsVisible;
            set => Set(ref isButtonsVisible, value);
        }

        protected void OnDialogAcceptRequested()
        {
            DialogAcceptRequested?.Invoke();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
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
        protected bool SetAndRun<T>(ref T field, T value, Action onChanged, [CallerMemberName] string propertyName = null)
        {
            if (!Set(ref field, value, propertyName))
                return false;
            onChanged?.Invoke();
            return true;
        }
    }
}
