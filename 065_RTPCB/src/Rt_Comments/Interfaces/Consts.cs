/*
 * Collects names, numeric codes and property keys used by the comments module: two server module
 * names, three command codes, extra-property keys for comment context and BOM parameters, and a
 * limit of three. It also holds a read-only table that turns comment thread kinds into upper-case
 * labels. Apart from that table, every member is a const and is copied into calling code at
 * compile time. Inside this namespace an unqualified Consts means this class, not the
 * RT_Comparison one brought in by the using directive, so those comparison constants need their
 * namespace written out.
 */
using System.Collections.Generic;
using Melnotro.Dxp.Interfaces;
using RT_Comparison.Interfaces;


namespace Rt_Comments.Interfaces;

public class Consts
{
	public const string CommentServerModuleName = "Comments";
	public const string RequirementsServerModuleName = "Requirements";

	/// <summary>
	/// The three command codes, 1, 2 and 3, are distinct, so all of them can appear together as
	/// case labels in one switch.
	/// </summary>
	public const int cCommentCommandRemoveDrawingItems = 1;
	public const int cCommentCommandUndo = 2;
	public const int cCommentCommandRedo = 3;

	public const string cExtraPropertyClient = "Client";
	public const string cExtraPropertyDocumentType = "DocumentType";
	public const string cExtraPropertyDocumentName = "DocumentName";
	public const string cExtraPropertyObjectType = "ObjectType";
	public const string cExtraPropertyLayersConfiguration = "LayersConfiguration";
	public const string cExtraPropertyPageId = "PageId";
	public const string cExtraPropertyLwTaskId = "LwTaskId";
	public const string cExtraPropertyLwTaskHrid = "LwTaskHrid";
	public const string cExtraPropertyLwTaskStatus = "LwTaskStatus";
	public const string cExtraPropertyLwTaskPriority = "LwTaskPriority";
	public const string cExtraPropertyLwTaskLastModifiedAt = "LwTaskLastModifiedAt";
	/// <summary>
	/// Listed from Highest down to Low, these four hold plain words, without the LwTask wording
	/// carried by the key values above.
	/// </summary>
	public const string cExtraPropertyLwTaskPriorityKeyHighest = "Highest";
	public const string cExtraPropertyLwTaskPriorityKeyHigh = "High";
	public const string cExtraPropertyLwTaskPriorityKeyMedium = "Medium";
	public const string cExtraPropertyLwTaskPriorityKeyLow = "Low";
	public const string cExtraPropertyMbaDocumentPoint = "MbaDocumentPoint";
	public const string cExtraPropertyBomCatalogItemUniqueId = "BomCatalogItemUniqueId";
	public const string cExtraPropertyBomSchPartUniqueId = "BomSchPartUniqueId";
	public const string cExtraPropertyBomDesignator = "BomDesignator";
	/// <summary>
	/// Each BOM parameter key is "BomParameter_" followed by a parameter name. Some names keep
	/// their spaces, as in "BomParameter_Item ID", so a lookup must match those spaces exactly.
	/// </summary>
	public const string cExtraPropertyBomParameterComment = "BomParameter_Comment";
	public const string cExtraPropertyBomParameterQuantity = "BomParameter_Quantity";
	public const string cExtraPropertyBomParameterNote = "BomParameter_Note";
	public const string cExtraPropertyBomParameterDesignator = "BomParameter_Designator";
	public const string cExtraPropertyBomParameterLibRef = "BomParameter_LibRef";
	public const string cExtraPropertyBomParameterDesignItemId = "BomParameter_DesignItemId";
	public const string cExtraPropertyBomParameterSourceLibraryName = "BomParameter_SourceLibraryName";
	public const string cExtraPropertyBomParameterModuleAssembly = "BomParameter_ModuleAssembly";
	public const string cExtraPropertyBomParameterDescription = "BomParameter_Description";
	public const string cExtraPropertyBomParameterTitle = "BomParameter_Title";
	public const string cExtraPropertyBomParameterFootprint = "BomParameter_Footprint";
	public const string cExtraPropertyBomParameterSimModel = "BomParameter_SimModel";
	public const string cExtraPropertyBomParameterValue = "BomParameter_Value";
	public const string cExtraPropertyBomParameterFitted = "BomParameter_Fitted";
	public const string cExtraPropertyBomParameterAlternativeGroupName = "BomParameter_Alternative Group Name";
	public const string cExtraPropertyBomParameterComponentType = "BomParameter_ComponentType";
	public const string cExtraPropertyBomParameterVaultGUID = "BomParameter_VaultGUID";
	public const string cExtraPropertyBomParameterItemGUID = "BomParameter_ItemGUID";
	public const string cExtraPropertyBomParameterRevisionGUID = "BomParameter_RevisionGUID";
	public const string cExtraPropertyBomParameterItemID = "BomParameter_Item ID";
	public const string cExtraPropertyBomParameterRevision = "BomParameter_Revision";
	public const string cExtraPropertyBomParameterRevisionID = "BomParameter_Revision ID";
	public const string cExtraPropertyBomParameterRevisionState = "BomParameter_Revision State";
	public const string cExtraPropertyBomParameterRevisionStatus = "BomParameter_Revision Status";

	public const int cOfflineCommentsLimit = 3;

	/// <summary>
	/// Wraps a new Dictionary that nothing else references, so the table can't change after the
	/// static initializer runs. Indexing it with a TCommentThreadKind that has no entry throws
	/// KeyNotFoundException, while TryGetValue returns false. For example, ctk3DObject maps to
	/// "3DOBJECT".
	/// </summary>
	public static readonly IReadOnlyDictionary<TCommentThreadKind, string> cCommentThreadKindStrings
		= new System.Collections.ObjectModel.ReadOnlyDictionary<TCommentThreadKind, string>
		(
			new Dictionary<TCommentThreadKind, string>
			{
				{ TCommentThreadKind.ctkUnknown, "UNKNOWN" },
				{ TCommentThreadKind.ctkPoint, "POINT" },
				{ TCommentThreadKind.ctkArea, "AREA" },
				{ TCommentThreadKind.ctkObject, "OBJECT" },
				{ TCommentThreadKind.ctk3DObject, "3DOBJECT" }
			}
		);

	public const string cBomDocumentSubstitutionName = "BOM";
	public const string cName_ExportComments = "Export Comments";
	public const string cView_ExportComments = "ExportCommentsView";
	public const string cCommand_PlaceComment = "PlaceComment";
}
