using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
	/// <summary>
	/// Implementation of the <see cref="ISchDataHarnessWiringDiagram"/> that describes a wiring diagram document.
	/// </summary>
	public class SchDataHarnessWiringDiagram : SchDataHarnessDocument, ISchDataHarnessWiringDiagram
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SchDataHarnessWiringDiagram"/> class that describes a wiring diagram document.
		/// </summary>
		/// <param name="owner">Specifies the owner container of the object instance.</param>
		/// <param name="objectId">Specifies the type of the object instance.</param>
		public SchDataHarnessWiringDiagram(ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId)
			: base(owner, objectId)
		{

		}

		/// <summary>
		/// Overrides the base document colours with fixed packed values for wiring-diagram sheets.
		/// </summary>
		public override void SetDefault(TUnitSystem unit)
		{
			base.SetDefault(unit);
            SetColor(2105376u);
            SetAreaColor(16774124u);
		}
	}
}
