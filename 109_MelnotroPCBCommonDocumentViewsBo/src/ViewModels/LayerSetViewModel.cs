/*
 * Wraps a LayerSetModel for binding. It shows the name without leading '&' characters and renames
 * the set only after an injected name check passes. Two instances are equal when they wrap the
 * same model object.
 */
using System;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class LayerSetViewModel : NotifyPropertyBase
    {
        #region Fields

        private readonly LayerSetModel model;
        /// <summary>
        /// Returns an error message for a proposed name, or null or empty when the name is
        /// acceptable.
        /// </summary>
        private readonly Func<string, string> validateLayersetName;

        #endregion

        #region Constructors

        public LayerSetViewModel(LayerSetModel model, Func<string, string> validateLayersetName) : base()
        {
            this.model = model;
            this.validateLayersetName = validateLayersetName;
        }

        #endregion

        #region Properties

        public LayerSetModel Model { get { return model; } }

        public virtual string Name
        {
            get { return model.Name?.TrimStart('&'); }
            set
            {
                // Unchanged names and locked sets are ignored without notice. A rejected name
                // throws with the check's message and leaves the model untouched.
                if (value == model.Name?.TrimStart('&') || model.IsLocked)
                    return;

                var errMsg = validateLayersetName(value);
                if (!string.IsNullOrEmpty(errMsg))
                    throw new InvalidLayersetException(errMsg);

                // The value is stored as given, so a name typed with a leading '&' keeps it in the
                // model while the getter hides it.
                model.Name = value;

                RaisePropertyChanged("Name");
            }
        }

        public virtual bool IsLocked { get { return model.IsLocked; } }

        public virtual bool IsModified { get { return model.IsModified; } }

        #endregion

        public override string ToString()
        {
            return Name;
        }

        #region Equality comparable

        public override bool Equals(object obj)
        {
            return ReferenceEquals(model, (obj as LayerSetViewModel)?.model);
        }

        public override int GetHashCode()
        {
            return model.GetHashCode();
        }

        #endregion

        /// <summary>
        /// IsModified reads the model directly, so the owner calls this to tell bindings that the
        /// model's flag has changed.
        /// </summary>
        internal void RaiseIsModifiedChanged()
        {
            RaisePropertyChanged("IsModified");
        }

        #region Inner classes

        private class InvalidLayersetException : Exception
        {
            public InvalidLayersetException(string message) : base(message)
            {
            }
        }

        #endregion
    }
}
