/*
 * Handles parameter rename, value change and library-reference change for a schematic document in
 * three passes chosen by TECO_Mode: a support check, a validation and the change itself.
 * ChangeObject routes each mode to a dispatcher that routes again by TModificationKind, and every
 * other kind returns false. Most paths first resolve the incoming IParameter through the unified
 * data model into the schematic parameter, its container and, when that container is a component,
 * the component. Edits are wrapped in begin and end modify broadcasts to the robot manager. Each
 * applied change is reported through the message callback given to the constructor.
 */
using System;

using Melnotro.Har.Base.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Layer2Base.BaseClasses;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Workspace.DesignDocument.Interfaces;
using RT_ClientServerInterface;
using Rt_UnifiedDataModel;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Har.Base.ECO
{
	using Melnotro.Edp.Interfaces;
	using Melnotro.Sch.Base.Extensions;
	using Melnotro.Workspace.Utilities;

	using RT_IntegratedLibrary;

	/// <summary>
	/// Abstract, so a concrete harness class supplies the document, robot manager and message
	/// callback and inherits ChangeObject.
	/// </summary>
	public abstract class HarnessParameterECOBase: HarnessObjectECOBase
	{
		protected HarnessParameterECOBase(ISchDocument document, IRobotManager robotManager, Action<string, TErrorLevel> addMessage) : base(document, robotManager, addMessage) { }

		/// <summary>
		/// A mode outside the three throws ArgumentOutOfRangeException rather than returning false,
		/// so false means only an unhandled kind or a failed check.
		/// </summary>
		public bool ChangeObject(TECO_Mode mode, TModificationKind kind, IParameter parameterToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
		{
			switch (mode)
			{
				case TECO_Mode.eECO_Mode_Support:
					return ChangeHarnessParameter_CheckSupport(kind, parameterToChange, referenceObject, updateParameterOptions);
				case TECO_Mode.eECO_Mode_Validate:
					return ChangeHarnessParameter_Validate(kind, parameterToChange, referenceObject, updateParameterOptions);
				case TECO_Mode.eECO_Mode_Perform:
					return ChangeHarnessParameter_Perform(kind, parameterToChange, referenceObject, updateParameterOptions);
				default:
					throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
			}
		}

		/// <summary>
		/// Renames are reported as supported for any parameter, while value and library-reference
		/// changes are supported only when an owner can be resolved.
		/// </summary>
		private bool ChangeHarnessParameter_CheckSupport(TModificationKind kind, IParameter parameterToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
		{
			switch (kind)
			{
				case TModificationKind.eModificationKind_Parameter_ChangeParameterName:
					return true;
				case TModificationKind.eModificationKind_Parameter_ChangeParameterValue:
					return ChangeHarnessParameter_CheckSupport_ChangeParameterValue(parameterToChange);
				case TModificationKind.eModificationKind_Parameter_ChangeLibRef:
					return ChangeHarnessParameter_CheckSupport_ChangeLibraryReference(parameterToChange);
				default:
					return false;
			}
		}

		/// <summary>
		/// Unlike the support check, validation also vets renames, and a false result here blocks
		/// the change.
		/// </summary>
		private bool ChangeHarnessParameter_Validate(TModificationKind kind, IParameter parameterToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
		{
			switch (kind)
			{
				case TModificationKind.eModificationKind_Parameter_ChangeParameterName:
					return ChangeHarnessParameter_Validate_ChangeParameterName(parameterToChange);
				case TModificationKind.eModificationKind_Parameter_ChangeParameterValue:
					return ChangeHarnessParameter_Validate_ChangeParameterValue(parameterToChange);
				case TModificationKind.eModificationKind_Parameter_ChangeLibRef:
					return ChangeHarnessParameter_Validate_ChangeLibraryReference(parameterToChange);
				default:
					return false;
			}
		}

		private bool ChangeHarnessParameter_Perform(TModificationKind kind, IParameter parameterToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
		{
			switch (kind)
			{
				case TModificationKind.eModificationKind_Parameter_ChangeParameterName:
					return ChangeHarnessParameter_Perform_ChangeParameterName(parameterToChange);
				case TModificationKind.eModificationKind_Parameter_ChangeParameterValue:
					return ChangeHarnessParameter_Perform_ChangeParameterValue(parameterToChange, referenceObject, updateParameterOptions);
				case TModificationKind.eModificationKind_Parameter_ChangeLibRef:
					return ChangeHarnessParameter_Perform_ChangeLibraryReference(parameterToChange);
				default:
					return false;
			}
		}

		private bool ChangeHarnessParameter_CheckSupport_ChangeParameterValue(IParameter parameterToChange)
		{
			return TryGetOwnerObjectsFromParameter(parameterToChange, out _, out _, out _);
		}

		/// <summary>
		/// Tries two routes. First the parameter's own handle is resolved; if it maps to an
		/// ISchParameter, its container becomes the owner, and the component is set only when that
		/// container is an ISchComponent. Otherwise the original owner's handle is resolved, and
		/// only a container that is also a component is accepted, with the parameter looked up on
		/// it by DM_Name, so schParameterToChange can be null even when the method returns true.
		/// When neither route works, all three outputs are null and the result is false.
		/// </summary>
		private bool TryGetOwnerObjectsFromParameter(IParameter parameterToChange, out ISchParameter schParameterToChange, out IBasicContainer ownerSchContainer, out ISchComponent ownerSchComponent)
		{
			// The using declaration disposes the wrapper when the method returns, after every
			// lookup through it is done.
			using var unifiedDataModelWrapper = GetUnifiedDataModelWrapper(parameterToChange);
			var unifiedDataModel = unifiedDataModelWrapper.Value;
			
			if (unifiedDataModel is not null)
			{
				if (unifiedDataModel.SupportsInterface(parameterToChange.DM_SchHandle(), out var interfaceInstance)
					&& interfaceInstance is ISchParameter schParameter)
				{
					schParameterToChange = schParameter;
					ownerSchContainer = schParameter.GetState_Container();
					ownerSchComponent = ownerSchContainer as ISchComponent;
					return true;
				}
				
				// Fallback for parameters whose own handle does not resolve to a schematic
				// parameter; an original owner that is not a component falls through to the false
				// result.
				if (parameterToChange.DM_OriginalOwner() is { } originalOwner
					&& unifiedDataModel.SupportsInterface(originalOwner.DM_SchHandle(), out var originalOwnerInterfaceInstance))
				{
					if (originalOwnerInterfaceInstance is IBasicContainer originalOwnerBasicContainer
						&& originalOwnerBasicContainer is ISchComponent component)
					{
						schParameterToChange = component.GetState_ParameterByName(parameterToChange.DM_Name());
						ownerSchContainer = originalOwnerBasicContainer;
						ownerSchComponent = component;
						return true;
					}
				}
			}
			
			schParameterToChange = null;
			ownerSchContainer = null;
			ownerSchComponent = null;
			return false;
		}

		/// <summary>
		/// Same rule as the value support check: supported only when an owner can be resolved.
		/// </summary>
		private bool ChangeHarnessParameter_CheckSupport_ChangeLibraryReference(IParameter parameterToChange)
		{
			return TryGetOwnerObjectsFromParameter(parameterToChange, out _, out _, out _);
		}
		
		/// <summary>
		/// Uses only the direct handle route, not the original-owner fallback, so a parameter
		/// reachable only through its owner component fails rename validation.
		/// </summary>
		private bool ChangeHarnessParameter_Validate_ChangeParameterName(IParameter parameterToChange)
		{
			using var unifiedDataModelWrapper = GetUnifiedDataModelWrapper(parameterToChange);
			var unifiedDataModel = unifiedDataModelWrapper.Value;

			if ((unifiedDataModel != null)
				&& unifiedDataModel.SupportsInterface(parameterToChange.DM_SchHandle(), out var interfaceInstance)
				&& (interfaceInstance is ISchParameter schParameter))
			{
				// parameter must have an owner
				if (schParameter.GetState_Container() == null)
				{
					return false;
				}

				// parameter must not be a system parameter
				// (system parameter cannot be changed)
				if (schParameter.GetState_IsSystemParameter())
				{
					return false;
				}

				// any parameter, except the system one, can be changed into anything
				// (there are no special constraints on parameter's name)
				return true;
			}

			return false;
		}

		/// <summary>
		/// The lookup's return value is ignored and a missing container decides instead. For
		/// example, a parameter on a non-component container passes at once, while one on a
		/// component must also pass CheckVirtualParameterValue.
		/// </summary>
		private bool ChangeHarnessParameter_Validate_ChangeParameterValue(IParameter parameterToChange)
		{
			TryGetOwnerObjectsFromParameter(parameterToChange, out var schParameterToChange, out var ownerSchContainer, out var ownerSchComponent);

			// Early-out if parameter owner or schematic object owning the parameter is null
			if (ownerSchContainer is null)
			{
				return false;
			}
			
			// Some virtual parameters can't be deleted 
			// because they are binded to mandatory instrinsic properties.
			return ownerSchComponent is null ||
				   this.CheckVirtualParameterValue(parameterToChange);
		}

		/// <summary>
		/// Guards parameters whose name matches, ignoring case, the description of a registered
		/// model type: such a parameter may not get a blank new value, which is reported as an
		/// error, and every other parameter passes. If no IModelTypeManager is registered the check
		/// returns false, so value and library-reference changes on components then fail
		/// validation.
		/// </summary>
		private bool CheckVirtualParameterValue(IParameter parameterToChange)
		{
			IModelTypeManager modelTypeManager = IoCProvider.ResolveOptional<IModelTypeManager>();
			if (modelTypeManager is null)
			{
				return false;
			}

			var parameterName = parameterToChange.DM_Name();
			// Model types are fetched one at a time by index, from 0 up to ModelTypeCount.
			foreach (
				var modelType in ListUtils.GetObjectsRelease(
					modelTypeManager.ModelTypeCount(),
					(index) => modelTypeManager.ModelTypeAt(index),
					modelTypeManager))
			{
				// For example, when a model type's description equals the parameter name in any
				// letter case, a new value of only spaces makes result false.
				if (string.Equals(parameterName, modelType.DescriptionW(), StringComparison.OrdinalIgnoreCase))
				{
					bool result = !string.IsNullOrWhiteSpace(parameterToChange.DM_NewValue());
					if (!result)
					{
						AddMessage("Parameter manager does not support removing models", TErrorLevel.eError);
					}
					return result;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Same owner rules as value validation; the resolved parameter itself is not needed here.
		/// </summary>
		private bool ChangeHarnessParameter_Validate_ChangeLibraryReference(IParameter parameterToChange)
		{
			TryGetOwnerObjectsFromParameter(parameterToChange, out _, out var ownerSchContainer, out var ownerSchComponent);

			// Early-out if parameter owner or schematic object owning the parameter is null
			if (ownerSchContainer is null)
			{
				return false;
			}
			
			// Some virtual parameters can't be deleted 
			// because they are binded to mandatory instrinsic properties.
			return ownerSchComponent is null ||
				   this.CheckVirtualParameterValue(parameterToChange);
		}

		/// <summary>
		/// Renames only parameters that resolve directly to a schematic parameter with a container.
		/// </summary>
		private bool ChangeHarnessParameter_Perform_ChangeParameterName(IParameter parameterToChange)
		{
			using var unifiedDataModelWrapper = GetUnifiedDataModelWrapper(parameterToChange);
			var unifiedDataModel = unifiedDataModelWrapper.Value;

			if ((unifiedDataModel != null)
				&& unifiedDataModel.SupportsInterface(parameterToChange.DM_SchHandle(), out var interfaceInstance)
				&& (interfaceInstance is ISchParameter schParameter))
			{
				var ownerSchContainer = schParameter.GetState_Container();
				if (ownerSchContainer is null)
				{
					return false;
				}

				// RobotManager may be null, and then the rename runs without broadcasts; when
				// present, the end message is sent in finally so it pairs with the begin message
				// even if setting the name throws.
				RobotManager?.BroadcastBeginModifyMessage(schParameter);

				try
				{
					schParameter.SetState_Name(parameterToChange.DM_NewName());
					// Reuses the value-change message, passing the old and new names as its Old
					// and New values.
					AddChangeParameterValueMessage(schParameter, ownerSchContainer, parameterToChange.DM_Name(), parameterToChange.DM_NewName());
				}
				finally
				{
					RobotManager?.BroadcastEndModifyMessage(schParameter);
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Logs an information message naming the parameter, the container's kind (looked up in
		/// cStringForObjectId by the container's object id) and the container's text, followed by
		/// the old and new values.
		/// </summary>
		private void AddChangeParameterValueMessage(ISchParameter schParameterToChange, IBasicContainer ownerSchContainer, string oldValue, string newValue)
		{
			AddMessage(
				$"Change Value of Parameter {schParameterToChange.GetState_Name()} " +
					$"in {Rt_Schematic.Consts.cStringForObjectId[ownerSchContainer.GetState_ObjectId()]} {ownerSchContainer.GetState_Text()} " +
					$"Old={oldValue} " +
					$"New={newValue}",
				TErrorLevel.eInformation);
		}

		/// <summary>
		/// Components first get a chance to take the change through UpdateVirtualParameter, and
		/// only if that reports no update is the parameter's text set directly. Returns true when
		/// either path applies the change and false when nothing resolves, including when the
		/// fallback lookup finds the component but no parameter of that name.
		/// </summary>
		private bool ChangeHarnessParameter_Perform_ChangeParameterValue(IParameter parameterToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
		{
			TryGetOwnerObjectsFromParameter(parameterToChange, out var schParameterToChange, out var ownerSchContainer, out var ownerSchComponent);
			bool virtualParameterWasUpdated = false;
			
			if (ownerSchComponent != null)
			{
				virtualParameterWasUpdated = this.UpdateVirtualParameter(parameterToChange, ownerSchContainer, ownerSchComponent, updateParameterOptions, true);
			}
			
			// Early-out if parameter owner or schematic object owning the parameter is null
			if (!virtualParameterWasUpdated && schParameterToChange != null && ownerSchContainer != null)
			{
				RobotManager?.BroadcastBeginModifyMessage(schParameterToChange);

				try
				{
					// A reference IParameter with a non-null value takes precedence over the
					// requested new value, while the logged Old and New values come from
					// parameterToChange.
					schParameterToChange.SetState_Text((referenceObject as IParameter)?.DM_Value() ?? parameterToChange.DM_NewValue());
					AddChangeParameterValueMessage(schParameterToChange, ownerSchContainer, parameterToChange.DM_Value(), parameterToChange.DM_NewValue());
				}
				finally
				{
					RobotManager?.BroadcastEndModifyMessage(schParameterToChange);
				}
				
				// Marks success so the direct text change also returns true.
				virtualParameterWasUpdated = true;
			}

			return virtualParameterWasUpdated;
		}

		/// <summary>
		/// Only components are handled; any other owner, or none, returns false without a
		/// broadcast. The broadcasts wrap the component rather than the parameter, since the
		/// component is what UpdateVirtualParameterValue is given, and that call returns the
		/// previous value for the message.
		/// </summary>
		private bool ChangeHarnessParameter_Perform_ChangeLibraryReference(IParameter parameterToChange)
		{
			TryGetOwnerObjectsFromParameter(parameterToChange, out var schParameterToChange, out var ownerSchContainer, out var ownerSchComponent);
			bool virtualParameterWasUpdated = false;

			// Early-out if parameter owner or schematic object owning the parameter is null
			// only components can have a virtual library reference parameter to update
			if (ownerSchComponent != null)
			{
				RobotManager?.BroadcastBeginModifyMessage(ownerSchComponent);
				
				try
				{
					var parameterName = parameterToChange.DM_Name();
					virtualParameterWasUpdated = this.UpdateVirtualParameterValue(
						ownerSchComponent, 
						parameterName, 
						parameterToChange.DM_NewValue(), 
						out var previousValue);
					
					// When the update is not applied, nothing is logged and the method returns
					// false.
					if (virtualParameterWasUpdated)
					{
						AddMessage(
							$"Change Component Parameter {parameterName} " +
								$"in {ownerSchContainer.GetState_Text()} " +
								$"Old={previousValue} " +
								$"New={parameterToChange.DM_NewValue()}",
							TErrorLevel.eInformation);
					}
				}
				finally
				{
					RobotManager?.BroadcastEndModifyMessage(ownerSchComponent);
				}
			}

			return virtualParameterWasUpdated;
		}
	}
}
