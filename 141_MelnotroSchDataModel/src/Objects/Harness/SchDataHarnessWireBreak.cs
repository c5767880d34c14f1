/*
 * Models a harness wire break that records the unique ID of the wire it is attached to, together
 * with colors, color names and library identity. The connected-wire setter turns null into empty,
 * so IsConnectedToAnyWire only tests Length. CopyFieldsTo and SetDefault run the base version
 * first and then handle these fields.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Base;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using Rt_Schematic;
using System.Collections.Generic;
using System.Drawing;
using Melnotro.Sch.Base;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
	/// <summary>
	/// Implementation of the <see cref="ISchDataHarnessWireBreak"/> that specifies a wire break tool in a harness sheet.
	/// </summary>
	public sealed class SchDataHarnessWireBreak : SchDataCrossSheetConnector, ISchDataHarnessWireBreak
	{
		private string connectedWireUniqueId = string.Empty;

		#region Properties

		public string ConnectedWireUniqueId
        {
            get => connectedWireUniqueId;
            set => connectedWireUniqueId = value ?? string.Empty;
        }

		/// <summary>
		/// Color names start empty; SetDefault gives a value only to PrimaryColorName, taken from
		/// the default parameter names.
		/// </summary>
		public string PrimaryColorName { get; set; } = string.Empty;

		public string SecondaryColorName { get; set; } = string.Empty;

		public string TertiaryColorName { get; set; } = string.Empty;

		public string BorderColorName { get; set; } = string.Empty;

		/// <summary>
		/// Initial values before SetDefault: 4294967295 equals uint.MaxValue, and the border starts
		/// at 8388608, the same number SetDefault passes to SetColor; SetDefault then sets the
		/// border to uint.MaxValue as well.
		/// </summary>
		public uint SecondaryColor { get; set; } = 4294967295u;

		public uint TertiaryColor { get; set; } = 4294967295u;

		public uint BorderColor { get; set; } = 8388608u;

		public string VaultGUID { get; set; } = string.Empty;

		public string ItemGUID { get; set; } = string.Empty;

		public string RevisionGUID { get; set; } = string.Empty;

		public string DesignItemId { get; set; } = string.Empty;

		public string SourceLibraryName { get; set; } = string.Empty;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="SchDataHarnessWireBreak"/> class that specifies a wire break tool in a harness sheet.
		/// </summary>
		/// <param name="owner">Specifies the owner container of the object instance.</param>
		/// <param name="objectId">Specifies the type of the object instance.</param>
		public SchDataHarnessWireBreak(ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId)
            : base(owner, objectId)
        {

        }

        /// <summary>
        /// True once a non-empty wire ID is set, since null assignments are already turned into
        /// empty.
        /// </summary>
        public bool IsConnectedToAnyWire()
        {
            return ConnectedWireUniqueId.Length != 0;
        }

        /// <summary>
        /// Copies only to harness wire break targets, after the base copy; the main color and the
        /// text are not set here.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            if (dataObject is ISchDataHarnessWireBreak breakData)
            {
                breakData.ConnectedWireUniqueId = ConnectedWireUniqueId;
                breakData.BorderColor = BorderColor;
                breakData.SecondaryColor = SecondaryColor;
                breakData.TertiaryColor = TertiaryColor;
                breakData.PrimaryColorName = PrimaryColorName;
                breakData.SecondaryColorName = SecondaryColorName;
                breakData.TertiaryColorName = TertiaryColorName;
                breakData.BorderColorName = BorderColorName;
                breakData.VaultGUID = VaultGUID;
                breakData.ItemGUID = ItemGUID;
                breakData.RevisionGUID = RevisionGUID;
                breakData.DesignItemId = DesignItemId;
                breakData.SourceLibraryName = SourceLibraryName;
            }
        }

		public override void SetDefault(TUnitSystem unit)
		{
			base.SetDefault(unit);
			
            // The text is cleared after the base defaults run, so any default text from the base
            // is replaced.
            SetText(string.Empty);
            
            SetColor(8388608u);
			SecondaryColor = uint.MaxValue;
			TertiaryColor = uint.MaxValue;
			BorderColor = uint.MaxValue;
			// Looks up "Color" in the default parameter names; if the key is absent, the name
			// stays empty instead of failing.
			PrimaryColorName =
				HarnessWireParametersNames.DefaultParametersName.TryGetValue("Color", out var color) ? color : string.Empty;
			SecondaryColorName = string.Empty;
			TertiaryColorName = string.Empty;
			BorderColorName = string.Empty;
			VaultGUID = string.Empty;
			ItemGUID = string.Empty;
			RevisionGUID = string.Empty;
			DesignItemId = string.Empty;
			SourceLibraryName = string.Empty;
			// Each break starts unattached to any wire after SetDefault.
			ConnectedWireUniqueId = string.Empty;
        }
    }
}
