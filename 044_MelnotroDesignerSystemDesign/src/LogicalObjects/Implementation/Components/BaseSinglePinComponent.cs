using System;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components
{
    /// <summary>
    /// Base class for all single pin components.
    /// </summary>
    public abstract class BaseSinglePinComponent : Component
    {
        /// <summary>
        /// Pin element.
        /// </summary>
        public Pin Pin => Pins.SingleOrDefault();

        /// <summary>
        /// Gets either a pin can be added to the device.
        /// </summary>
        public override bool CanAddPin => base.CanAddPin && !Pins.Any();

        /// <summary>
        /// Starts with no pin, which lets a clone take the copied pin through AddItem without going
        /// over the single-pin limit.
        /// </summary>
        protected BaseSinglePinComponent(int id) : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseSinglePinComponent class.
        /// </summary>
        /// <param name="id">The logical object identification.</param>
        /// <param name="pinId">The identification of the component pin.</param>
        protected BaseSinglePinComponent(int id, int pinId)
            : base(id)
        {
            // Calls the base AddItem directly and stamps the default id, number and name of "1" on
            // the pin.
            base.AddItem(new Pin(pinId) { PinId = "1", Number = "1", Name = "1" });
        }

        #region Item handling

        public sealed override void AddItem(Pin item)
        {
            // A second pin is rejected, so AddRange with two or more pins throws on the second
            // one.
            if (Pins.Any())
            {
                throw new NotSupportedException(GetType().Name + " supports only single pin");
            }

            base.AddItem(item);
        }

        public sealed override void RemoveItem(Pin item)
        {
            // Pins can never be removed, so the single pin stays attached for the component's
            // whole lifetime.
            throw new NotSupportedException(GetType().Name + " cannot remove pin");
        }

        #endregion
    }
}
