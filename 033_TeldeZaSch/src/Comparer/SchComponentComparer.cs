/*
 * Compares schematic components by extending the inherited parameterized-group registrations with
 * component-level properties. Each property is a name paired with a getter on the component. The
 * container filter limits which contained objects are compared to components and implementations.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using Rt_Schematic;
using System.Collections.Generic;

namespace TeldeZa.Sch.Comparer
{
	class SchComponentComparer : SchParametrizedGroupComparer<ISch_Component>
	{
		public SchComponentComparer(SchComparer schComparer, IComparisonContext context)
			: base(schComparer, context)
		{

		}

		public override void RegisterProperties()
		{
			// Runs first so the inherited registrations stay in the set; without it only the
			// component-level properties below would be compared.
			base.RegisterProperties();

			RegisterProperty("Rotation", obj => obj.GetState_Orientation());
			RegisterProperty("Description", obj => obj.GetState_ComponentDescription());
			RegisterProperty("ComponentKind", obj => obj.GetState_ComponentKind());
			RegisterProperty("OverideColors", obj => obj.GetState_OverideColors());
			RegisterProperty("PinColor", obj => obj.GetState_PinColor());
			RegisterProperty("SourceLibraryName", obj => obj.GetState_SourceLibraryName());
			RegisterProperty("UseLibraryName", obj => obj.GetState_UseLibraryName());
			RegisterProperty("DatabaseTableName", obj => obj.GetState_DatabaseTableName());
			RegisterProperty("UseDBTableName", obj => obj.GetState_UseDBTableName());
			RegisterProperty("PartCount", obj => obj.GetState_PartCountNoPart0());
			RegisterProperty("PinsMoveable", obj => obj.GetState_PinsMoveable());
			RegisterProperty("ShowHiddenPins", obj => obj.GetState_ShowHiddenPins());
			RegisterProperty("VaultGUID", obj => obj.GetState_VaultGUID());
			RegisterProperty("ItemGUID", obj => obj.GetState_ItemGUID());
			RegisterProperty("RevisionGUID", obj => obj.GetState_RevisionGUID());
			RegisterProperty("LibraryIdentifier", obj => obj.GetState_LibraryIdentifier());
			RegisterProperty("LibraryPath", obj => obj.GetState_LibraryPath());
			RegisterProperty("IsMirrored", obj => obj.GetState_IsMirrored());
			RegisterProperty("SymbolReference", obj => obj.GetState_SymbolReference());
			RegisterProperty("PartIdLocked", obj => obj.GetState_PartIdLocked());

			// Comment and designator autoposition come from child objects, and the ?. yields null
			// instead of throwing when a component has no such child.
			RegisterProperty("CommentAutoposition", obj => obj.GetState_SchComment()?.GetState_Autoposition());
			// The designator text is read from the component itself, not from its designator
			// child.
			RegisterProperty("Designator", obj => obj.GetState_Text());
			RegisterProperty("DesignatorAutoposition", obj => obj.GetState_SchDesignator()?.GetState_Autoposition());
		}

		protected override bool AcceptContainedObjectToCompare(ISch_BasicContainer obj)
		{
			// Contained objects whose id is neither eSchComponent nor eImplementation are refused,
			// so other children are left out of the comparison.
			return CommonHelper.InSet(obj.GetState_ObjectId(), TObjectId.eSchComponent, TObjectId.eImplementation);
		}
	}
}
