using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.DataProviders;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_HdmModelRegistry.Registry;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
	/// <summary>
	/// Implementation of the <see cref="ISchDataHarnessWireLabel"/> that specifies a wire label in a schematic harness document.
	/// </summary>
	public class SchDataHarnessWireLabel : SchDataNetLabel, ISchDataHarnessWireLabel
	{
		/// <summary>
		/// An empty string means the label is not linked to a wire; null is stored as empty.
		/// </summary>
		private string connectedWireUniqueId = string.Empty;

		#region Properties

		public string ConnectedWireUniqueId
        {
            get => connectedWireUniqueId;
            set => connectedWireUniqueId = value ?? string.Empty;
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SchDataHarnessWireLabel"/> class that specifies a wire label in a schematic harness document.
        /// </summary>
        /// <param name="owner">Specifies the owner container of the object instance.</param>
        /// <param name="objectId">Specifies the type of the object instance.</param>
        public SchDataHarnessWireLabel(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {

        }

        public bool IsConnectedToAnyWire()
        {
            return ConnectedWireUniqueId.Length != 0;
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            if (dataObject is ISchDataHarnessWireLabel wireLabelObject)
            {
                wireLabelObject.ConnectedWireUniqueId = ConnectedWireUniqueId;
            }
        }

		public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);

            // New labels get a fixed "Wire_1" text, and the wire link is cleared.
            SetText("Wire_1");

            ConnectedWireUniqueId = string.Empty;
        }
    }
}
