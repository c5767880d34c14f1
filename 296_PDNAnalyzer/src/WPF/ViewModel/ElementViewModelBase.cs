/*
 * Adds a selection flag that raises change notification, gives each new element a default 32 by 32
 * size, and makes SetStateFromModel throw when no model is attached.
 */
using System;

namespace PDNAnalyzer.WPF.ViewModel
{
    public abstract class ElementViewModelBase<T> : CanvasItemViewModelBase<T>, ISelectable
    {
        private bool selected;

        public bool Selected
        {
            get => selected;
            set => SetProperty(ref selected, value);
        }

        protected ElementViewModelBase()
        {
            Width = 32;
            Height = 32;
        }

        public virtual void SetStateFromModel()
        {
            if (Model == null)
            {
                throw new Exception("Model is null");
            }
        }
    }
}
