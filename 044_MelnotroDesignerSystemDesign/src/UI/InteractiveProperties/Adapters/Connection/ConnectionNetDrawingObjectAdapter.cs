namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Connection
{
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;
	using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
	using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
	using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
	using Melnotro.Infrastructure.Interfaces;
	using Rt_SystemDesign;

	/// <summary>
	/// Represents adapter on interactive net
	/// </summary>
	public class ConnectionNetDrawingObjectAdapter : DrawingObjectSupplementalAdapter<PhysicalConnectionWrapper>, IDrawingObjectConnectionNet
    {
	    private const int EmptyId = int.MinValue;
		public static readonly KeyValuePair EmptyPin = new KeyValuePair { Key = int.MinValue, Value = "No Pin" };
		/// <summary>
		/// Distinct from EmptyPin: "No Connect" stores a NoPin object, while EmptyPin clears the
		/// pin to null.
		/// </summary>
		public static readonly KeyValuePair NoConnectPin = new KeyValuePair { Key = -1000, Value = "No Connect" };

		private readonly PhysicalConnectionWrapper netWrapper;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionNetDrawingObjectAdapter"/> class.
		/// </summary>
		/// <param name="host">The document item drawing host.</param>
		/// <param name="netWrapper">The connection net wrapper.</param>
		internal ConnectionNetDrawingObjectAdapter(ItemsHostDrawingDocumentItem host, PhysicalConnectionWrapper netWrapper)
			: base(host)
		{
			this.netWrapper = netWrapper;
            // Also exposed as DomainObject, so both members refer to the same wrapper.
            this.DomainObject = netWrapper;
            // Context may be null when the host has no document; the pin setters then fail on
            // SendMessage.
            this.DocumentContext = host?.Document?.Context;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Gets the entry from.
        /// </summary>
        /// <returns>Entry from.</returns>
        public KeyValuePair[] GetFromPins()
		{
			return this.GetPins(this.GetAvailablePinsFrom());
		}

		/// <summary>
		/// Gets the name of the net from.
		/// </summary>
		/// <returns>Name of the net from.</returns>
		public string GetNetFromName()
		{
			return this.netWrapper?.FirstPin == null ? null : DescriptionHelper.GetExternalNetDescription(this.netWrapper.FirstPin);
		}

		/// <summary>
		/// Gets the name of the net column.
		/// </summary>
		/// <returns>Net column value.</returns>
		public string GetNetName()
		{
			return string.IsNullOrEmpty(this.netWrapper.NetName) ? "No net" : this.netWrapper.NetName;
		}

		/// <summary>
		/// Gets the Net to name.
		/// </summary>
		/// <returns>Net to name.</returns>
		public string GetNetToName()
		{
			return this.netWrapper?.LastPin == null ? null : DescriptionHelper.GetExternalNetDescription(this.netWrapper.LastPin);
		}

		/// <summary>
		/// Gets the designator column value.
		/// </summary>
		/// <returns>Designator value.</returns>
		public string GetDesignator()
		{
			return this.netWrapper.Designator;
		}

		/// <summary>
		/// Sets the designator.
		/// </summary>
		/// <param name="designator">Designator value.</param>
		public void SetDesignator(string designator)
		{
			// Written straight to the wrapper, not through an undoable command.
			this.netWrapper.Designator = designator;
		}

		/// <summary>
		/// Gets the pin from.
		/// </summary>
		/// <returns>Pin from.</returns>
		public object GetPinFrom()
		{
			if (this.netWrapper.FirstPin == null)
			{
				return EmptyPin;
			}

			return this.PinToCollectionItem(this.netWrapper.FirstPin);
		}

		/// <summary>
		/// Gets the pin from name.
		/// </summary>
		/// <returns>Pin from name.</returns>
		public string GetPinFromName()
		{
			return this.netWrapper == null ? null : DescriptionHelper.GetDescription2(this.netWrapper.FirstPin, false);
		}

		/// <summary>
		/// Gets the pin to.
		/// </summary>
		/// <returns>Pin To.</returns>
		public object GetPinTo()
		{
			if (this.netWrapper.LastPin == null)
			{
				return EmptyPin;
			}

			return this.PinToCollectionItem(this.netWrapper.LastPin);
		}

		/// <summary>
		/// Gets the pin to name.
		/// </summary>
		/// <returns>Pin to name.</returns>
		public string GetPinToName()
		{
			return this.netWrapper == null ? null : DescriptionHelper.GetDescription2(this.netWrapper.LastPin, false);
		}

		/// <summary>
		/// Gets the entry to.
		/// </summary>
		/// <returns>Entry To.</returns>
		public KeyValuePair[] GetToPins()
		{
			return this.GetPins(this.GetAvailablePinsTo());
		}

		/// <summary>
		/// Sets the name of the net.
		/// </summary>
		/// <param name="name">Net name.</param>
		public void SetNetName(string name)
		{
			this.netWrapper.NetName = name;
		}

        /// <summary>
        /// Sets the pin from.
        /// </summary>
        /// <param name="value">Pin from.</param>
        public void SetPinFrom(object value)
        {
            if (value == null)
            {
                // A null value clears the pin outright, then notifies the drawing and refreshes
                // the harness definition before leaving.
                this.netWrapper.FirstPin = null;
                this.DocumentContext.SendMessage(new DrawingPrimitiveChangedMessage(this));

                this.UpdateHarnessDefinition();

                return;
            }

            // Checked before the pin lookup because -1000 is not the id of any available pin.
            if (value is KeyValuePair && ((KeyValuePair)value).Key == ConnectionNetDrawingObjectAdapter.NoConnectPin.Key)
            {
                this.netWrapper.FirstPin = new LogicalObjects.Implementation.Components.NoPin();
            }
            else
            {
                // An id with no match, EmptyPin included, yields null and so clears the pin.
                this.netWrapper.FirstPin = this.GetNewPinValue(this.GetAvailablePinsFrom(), value);
            }

            this.DocumentContext.SendMessage(new DrawingPrimitiveChangedMessage(this));

            this.UpdateHarnessDefinition();
        }

        private IEnumerable<Pin> GetAvailablePinsFrom()
		{
			// Harness and cable connections draw their pin choices from the compound connection
			// editor; other connections ask the wrapper.
			if (!ConnectionHelper.IsHarnessOrCable(this.netWrapper.LogicalConnection))
			{
				return this.netWrapper.GetAvailablePinsAsFirst();
			}

			return CompoundConnectionEditor.GetAvailablePins1(this.netWrapper.PhysicalConnection);
		}

		private IEnumerable<Pin> GetAvailablePinsTo()
		{
			if (!ConnectionHelper.IsHarnessOrCable(this.netWrapper.LogicalConnection))
			{
				return this.netWrapper.GetAvailablePinsAsLast();
			}

			return CompoundConnectionEditor.GetAvailablePins2(this.netWrapper.PhysicalConnection);
		}

        /// <summary>
        /// Sets the pin to.
        /// </summary>
        /// <param name="value">Pin To.</param>
        public void SetPinTo(object value)
        {
            if (value == null)
            {
                this.netWrapper.LastPin = null;
                this.DocumentContext.SendMessage(new DrawingPrimitiveChangedMessage(this));

                this.UpdateHarnessDefinition();

                return;
            }

            if (value is KeyValuePair && ((KeyValuePair)value).Key == ConnectionNetDrawingObjectAdapter.NoConnectPin.Key)
            {
                this.netWrapper.LastPin = new LogicalObjects.Implementation.Components.NoPin();
            }
            else
            {
                this.netWrapper.LastPin = this.GetNewPinValue(this.GetAvailablePinsTo(), value);
            }

            this.DocumentContext.SendMessage(new DrawingPrimitiveChangedMessage(this));

            this.UpdateHarnessDefinition();
        }

        private Pin GetNewPinValue(IEnumerable<Pin> availablePins, object item)
		{
			if (item == null)
			{
				return null;
			}

			int pinId = ((KeyValuePair)item).Key;
			return availablePins.FirstOrDefault(pin => pin.Id == pinId);
		}

		#endregion

		#region Private methods

		private KeyValuePair[] GetPins(IEnumerable<Pin> availablePins)
		{
			var pins = availablePins.Select(this.PinToCollectionItem).ToList();
			// EmptyPin always comes first so the user can choose "no pin".
			pins.Insert(0, EmptyPin);

			return pins.ToArray();
		}

		private KeyValuePair PinToCollectionItem(Pin pin)
		{
			// The pin must not be null; callers check for that before calling.
			return new KeyValuePair { Key = pin.Id, Value = DescriptionHelper.GetDescription2(pin, true) };
		}

		#endregion

		public int GetPhysicalConnectionId()
		{
			return this.netWrapper.PhysicalConnection.Id;
		}

        private void UpdateHarnessDefinition()
        {
            if (this.netWrapper.LogicalConnection is HarnessConnection harnessConnection)
            {
                // Only harness connections keep a definition that must follow pin changes.
                harnessConnection.UpdateDefinition(this.PropertyCommandService);
            }
        }

        /// <summary>
        /// Gets the domain object.
        /// </summary>
        /// <value>
        /// The domain object.
        /// </value>
        public PhysicalConnectionWrapper DomainObject { get; }

        private IDocumentContext DocumentContext { get; }
    }
}
