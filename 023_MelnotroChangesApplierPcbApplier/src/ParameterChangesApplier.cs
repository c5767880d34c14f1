/*
 * Applies added, updated or removed differences of kind "Parameter" to a PCB component passed in
 * as the parent object. Each handler first requires that parent to be an `IPCB_Component` and
 * throws otherwise. It then hands the parameter's name and, for add and update, a value taken from
 * the difference to the inherited `ChangeParameter` or `RemoveParameter`. `HasModifications` is
 * set and success is logged only when that helper returns true.
 */
using RT_LoggerInterfaces;
using RT_PCB;
using Melnotro.ChangesApplier.Pcb.Runner;
using TeldeZa;
using RT_Comparison.Interfaces;
using RT_ClientServerInterface;
using TeldeZa.Helpers;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
	internal class ParameterChangesApplier : BaseChangesApplier
	{
		public ParameterChangesApplier(IClient client, ILogger logger = null)
			: base(client, logger) { }

		/// <summary>
		/// The match is exact and case-sensitive, so any other spelling or kind is left to other
		/// appliers.
		/// </summary>
		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "Parameter";
		}

		protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
		{
			// The `as` cast turns both null and a non-component parent into null, so the throw
			// happens before anything is read or changed.
			var parentComponent = parentObject as IPCB_Component;
			if (parentComponent is null)
				throw new ArgumentNullException("Parent must be assigned");

			// Only the first property value is used. A difference with no values is logged as a
			// failure and returned from rather than thrown.
			var parameterValue = DiffHelper.EnumeratePropertyValues(changes).FirstOrDefault();
			if (parameterValue is null)
			{
				LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because parameter value is empty");
				return;
			
			}

			// On a false result the method returns without marking modifications or logging
			// success.
			if (!ChangeParameter(changes, parentComponent, changes.GetName(), parameterValue.GetValue()))
				return;

			this.HasModifications = true;
			LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
		}

		protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
		{
			var parentComponent = parentObject as IPCB_Component;
			if (parentComponent is null)
				throw new ArgumentNullException("Parent must be assigned");

			// An update takes its new value from the first simple property difference, not from
			// the full property list.
			var parameterDifference = DiffHelper.EnumerateSimplePropertyDifferences(changes).FirstOrDefault();
			if (parameterDifference is null)
			{
				LogWithCallback(changes, false, "InvalidArgument", $"Cannot modify \"{changes.GetDisplayText()}\" because parameter value is empty");
				return;

			}

			if (!ChangeParameter(changes, parentComponent, changes.GetName(), parameterDifference.GetNewValue()))
				return;

			this.HasModifications = true;
			LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" modified");
		}

		protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
		{
			var parentComponent = parentObject as IPCB_Component;
			if (parentComponent is null)
				throw new ArgumentNullException("Parent must be assigned");

			// Removal needs only the parameter name, not any value.
			if (!RemoveParameter(changes, parentComponent, changes.GetName()))
				return;

			this.HasModifications = true;
			LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
		}
	}
}
