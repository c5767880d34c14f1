/*
 * Event data holding one ConstraintModel, stored by the constructor without a null check.
 */
using System;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class CurrentModelChangedEventArgs : EventArgs
    {
        public CurrentModelChangedEventArgs(ConstraintModel model)
        {
            Model = model;
        }

        /// <summary>
        /// Gets current model.
        /// </summary>
        public ConstraintModel Model { get; }
    }
}
