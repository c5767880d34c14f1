/*
 * Gives layer view models a shared Model property whose identity is the model's Id. Equality and
 * hash codes use ModelId, so a view model stays equal to others after SetModel swaps in another
 * model with the same Id.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using System;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class LayerViewModelBase<T> : NotifyPropertyBase, IEquatable<ILayerViewModelBase>, ILayerViewModelBase, ISupportsModelChangeViewModel<T> where T : LayerModel
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerViewModelBase{T}"/> class with the specified source.
        /// </summary>
        /// <param name="model">An instance of a <see cref="LayerModel"/>.</param>
        protected LayerViewModelBase(T model)
        {
            Model = model;
        }

        #endregion

        #region Properties

        public T Model { get; private set; }

        public uint ModelId { get { return Model.Id; } }

        #endregion

        #region Equality comparing

        public bool Equals(ILayerViewModelBase other)
        {
            // A null other gives a lifted comparison with null, which is false.
            return ModelId == other?.ModelId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ILayerViewModelBase);
        }

        public override int GetHashCode()
        {
            return ModelId.GetHashCode();
        }

        #endregion

        #region Methods

        /// <summary>
        /// SetModel does not check Ids itself; callers use this to confirm that a replacement model
        /// describes the same layer.
        /// </summary>
        public bool CanSetModel(T model)
        {
            return model.Id == ModelId;
        }

        public void SetModel(T model, bool notifyPropertiesChanged = false)
        {
            Model = model;
            // Without the flag, bindings keep showing the old model's values until something
            // refreshes them.
            if (notifyPropertiesChanged)
            {
                RaiseAllPropertiesChanged();
            }
        }

        #endregion
    }

    public interface ILayerViewModelBase : IEquatable<ILayerViewModelBase>
    {
        uint ModelId { get; }
    }
}
