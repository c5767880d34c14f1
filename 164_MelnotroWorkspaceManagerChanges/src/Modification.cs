/*
 * Base record for a single change against a workspace document. It holds the change's kind,
 * status, enabled and used flags, link node, error message and details text. Its descriptor and
 * cross-probe members return empty, null or default values, and subclasses override them.
 * ECO_Action calls LoadDocument, which loads the target once for perform, undo or validate modes.
 * For schematic targets it also uses a reference object's schematic handle to find the real
 * document and open it. GetState_ReportString joins the descriptors into one "|"-separated report
 * line.
 */
using System;
using Melnotro.WorkspaceManager.Core;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Changes
{
	internal class Modification : IModification, global::Changes.Interfaces.IModification2
	{
		private const string Delimiter = "|";
		/// <summary>
		/// Set only when LoadDocument runs to its end. The early returns for a null reference
		/// object or an empty handle leave it false, so the document is loaded again on the next
		/// call.
		/// </summary>
		private bool documentLoaded;
		public string ErrorMessage { get; set; }
		protected IDocument OwnerDocument { get; }
		protected bool Enabled { get; set; }
		public IDocument TargetDocument { get; }
		protected TModificationKind ModificationKind { get; set; }
		protected TModificationStatus Status { get; set; }
		/// <summary>
		/// Set to TargetDocument on the first load. For schematic targets with a project it is then
		/// replaced by the document found from the resolved path.
		/// </summary>
		public IDocument RealTargetDocument { get; private set; }
		protected bool Used { get; set; }
		protected IntPtr LinkNode { get; set; }
		protected string ModificationDetails { get; set; }
		/// <summary>
		/// Owner and target start as the same document. ModificationDetails stays null until a
		/// subclass sets it.
		/// </summary>
		public Modification(IDocument aDocument, TModificationKind aModificationKind)
		{
			OwnerDocument = aDocument;
			TargetDocument = aDocument;
			ModificationKind = aModificationKind;
			LinkNode = IntPtr.Zero;
			Status = TModificationStatus.eStatusNone;
			Enabled = true;
			ErrorMessage = string.Empty;
			documentLoaded = false;
		}
		public void DoNotUse_GetState_AffectedDocumentDescriptorString_13()
		{
		}
		public void DoNotUse_GetState_AffectedObjectDescriptorString_15()
		{
		}
		public void DoNotUse_GetState_CrossProbeDescriptor1_21()
		{
		}
		public void DoNotUse_GetState_CrossProbeDescriptor2_22()
		{
		}
		public void DoNotUse_GetState_CrossProbeDescriptor3_23()
		{
		}
		public void DoNotUse_GetState_DirectionDescriptorString_16()
		{
		}
		public void DoNotUse_GetState_ModificationDetails_12()
		{
		}
		public void DoNotUse_GetState_VerbString_14()
		{
		}
		/// <summary>
		/// Only prepares the document and reports false. Subclasses override this to do the actual
		/// change, usually after their own LoadDocument call.
		/// </summary>
		public virtual bool ECO_Action(TECO_Mode argMode)
		{
			LoadDocument(argMode, null);
			return false;
		}
		public bool GetEnabled()
		{
			return Enabled;
		}
		public TModificationKind GetModificationKind()
		{
			return ModificationKind;
		}
		public IDocument GetOwnerDocument()
		{
			return OwnerDocument;
		}
		public virtual IDMObject GetState_CrossProbeObject1()
		{
			return null;
		}
		public virtual IDMObject GetState_CrossProbeObject2()
		{
			return null;
		}
		public virtual IDMObject GetState_CrossProbeObject3()
		{
			return null;
		}
		public TModificationStatus GetStatus()
		{
			return Status;
		}
		public IDocument GetTargetDocument()
		{
			return TargetDocument;
		}
		public bool GetUsed()
		{
			return Used;
		}
		public virtual int ImageIndex()
		{
			// A fixed slot of the shared image table, used as the icon when a subclass has no
			// object-specific index.
			return Core.WMBasicTypes.ImageIndicesForObjects[61];
		}
		public void LoadDocument(TECO_Mode argMode, IDMObject argRefObject)
		{
			// Any other mode returns at once without loading anything or changing documentLoaded.
			switch (argMode)
			{
				case TECO_Mode.eECO_PerformAction:
				case TECO_Mode.eECOMode_Undo:
				case TECO_Mode.eECO_ValidateAction:
					break;
				default:
					return;
			}
			if (TargetDocument == null || documentLoaded)
			{
				return;
			}
			TargetDocument.DM_LoadDocument();
			RealTargetDocument = TargetDocument;
			// Without a reference object there is no handle to resolve, so the target document
			// itself is the result.
			if (argRefObject == null)
			{
				return;
			}
			if (TargetDocument.DM_ObjectKind() == TWorkspaceObjectId.eFileObject_SchDoc)
			{
				// Tries the object's own schematic handle first. For a net with no handle of its
				// own, it recurses through the net's labels and then through all its net items,
				// returning the first non-empty handle found. Otherwise it returns the last empty
				// or null value.
				string GetSchHandle(IDMObject refObject)
				{
					string handle = refObject.DM_SchHandle();
					if (!string.IsNullOrEmpty(handle))
					{
						return handle;
					}
					if (refObject is INet iNet)
					{
						int itemCount = iNet.DM_NetLabelCount();
						for (int i = 0; i < itemCount; i++)
						{
							handle = GetSchHandle(iNet.DM_NetLabels(i));
							if (!string.IsNullOrEmpty(handle))
							{
								return handle;
							}
						}
						itemCount = iNet.DM_AllNetItemCount();
						for (int i = 0; i < itemCount; i++)
						{
							handle = GetSchHandle(iNet.DM_AllNetItems(i));
							if (!string.IsNullOrEmpty(handle))
							{
								return handle;
							}
						}
					}
					return handle;
				}
				string schHandle = GetSchHandle(argRefObject);
				if (string.IsNullOrEmpty(schHandle))
				{
					return;
				}
				IProject iProject = TargetDocument.DM_Project();
				string documentPath = string.Empty;
				if (iProject != null)
				{
					// The path lookup runs between BeginRead and EndRead. The finally block makes
					// sure EndRead runs even if the lookup or the fallback decoding throws.
					iProject.DM_DataModel().BeginRead();
					try
					{
						documentPath = iProject.DM_DataModel().GetDocumentPath(schHandle);
						// When the data model has no path for the handle, the handle is decoded to
						// a document id instead, and that document is opened and loaded.
						if (string.IsNullOrEmpty(documentPath))
						{
							DecodeHandle_FetchDocument_OpenDocumentIfNotOpen(iProject, schHandle, ref documentPath);
						}
					}
					finally
					{
						iProject.DM_DataModel().EndRead();
					}
					RealTargetDocument = iProject.DM_GetDocumentFromPath(documentPath);
				}
				// With no project the path is still empty, so this call does nothing.
				OpenDocumentIfNotOpen(iProject, documentPath);
			}
			else if (TargetDocument.DM_IsDDMObject())
			{
				// For this branch the document is opened in the client first and then loaded into
				// the project's data model by its full path.
				string documentPath = TargetDocument.DM_FullPath();
				IProject iProject = TargetDocument.DM_Project();
				OpenDocumentIfNotOpen(iProject, documentPath);
				iProject?.DM_DataModel().BeginRead();
				try
				{
					iProject?.DM_DataModel().LoadDocumentByPath(documentPath);
				}
				finally
				{
					iProject?.DM_DataModel().EndRead();
				}
			}
			documentLoaded = true;
		}
		public void SetEnabled(bool argValue)
		{
			Enabled = argValue;
		}
		public void SetModificationKind(TModificationKind argValue)
		{
			ModificationKind = argValue;
		}
		public void SetStatus(TModificationStatus argValue)
		{
			Status = argValue;
		}
		public void SetUsed(bool argValue)
		{
			Used = argValue;
		}
		public IntPtr DM_ObjectAdress()
		{
			// Returns the hash code cast to a pointer, which serves as an identifier rather than a
			// real memory address.
			return (IntPtr)GetHashCode();
		}
		public virtual string GetAffectedDocumentDescriptorString()
		{
			return TargetDocument.DM_FileName();
		}
		public virtual string GetAffectedObjectDescriptorString()
		{
			return string.Empty;
		}
		public virtual string GetCrossProbeDescriptor1()
		{
			return string.Empty;
		}
		public virtual string GetCrossProbeDescriptor2()
		{
			return string.Empty;
		}
		public virtual string GetCrossProbeDescriptor3()
		{
			return string.Empty;
		}
		public virtual string GetDirectionDescriptorString()
		{
			return string.Empty;
		}
		public string GetErrorMessage()
		{
			return ErrorMessage;
		}
		public IntPtr GetLinkNode()
		{
			return LinkNode;
		}
		public string GetModificationDetails()
		{
			return ModificationDetails;
		}
		public virtual string GetVerbString()
		{
			return string.Empty;
		}
		public void SetLinkNode(IntPtr argValue)
		{
			LinkNode = argValue;
		}
		protected bool IsRuleSupportedByConstraintManager(IRule aRule)
		{
			// True only when the owner's project is a workspace IProject, the project has
			// constraint manager flow switched on, and the rule's kind (narrowed through byte) and
			// name are supported.
			return OwnerDocument.DM_Project() is RT_Workspace.IProject iProject && iProject.DM_ConstraintManagerFlow() && RuleUtils.IsRuleSupportedByConstraintManager((TRuleKind)(byte)aRule.DM_RuleKind(), aRule.DM_RuleName());
		}
		public string GetState_ReportString()
		{
			// Joins eight fields with "|": file name, document kind, type description, verb,
			// object, direction, affected document and details. With the base defaults the verb,
			// object and direction fields are empty, and null details add nothing. The result then
			// looks like "Board.PcbDoc|<kind>|<type>||||Board.PcbDoc|".
			return TargetDocument.DM_FileName() + "|" + TargetDocument.DM_DocumentKind() + "|" + ChangeManagerUtils.GetModificationTypeDescription(ModificationKind) + "|" + GetVerbString() + "|" + GetAffectedObjectDescriptorString() + "|" + GetDirectionDescriptorString() + "|" + GetAffectedDocumentDescriptorString() + "|" + GetModificationDetails();
		}
		internal static void OpenDocumentIfNotOpen(IProject aProject, string aPath)
		{
			// An empty path or an already open document does nothing. Otherwise the client derives
			// the document kind from the path and opens the document with it.
			if (!string.IsNullOrEmpty(aPath) && !DXP.GlobalVars.Client.IsDocumentOpen(aPath))
			{
				string documentKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(aPath);
				DXP.GlobalVars.Client.OpenDocumentShowOrHide(documentKind, aPath, true);
			}
		}
		/// <summary>
		/// The handle is split into a document id and an object id, and only the document id is
		/// used. If the project has no document with that id, aPath is left unchanged and nothing
		/// is opened.
		/// </summary>
		internal static void DecodeHandle_FetchDocument_OpenDocumentIfNotOpen(IProject aProject, string aHandle, ref string aPath)
		{
			string documentId = null;
			string objectId = null;
			UDMUtils.DecodeHandle(aHandle, ref documentId, ref objectId);
			IDocument document = aProject.DM_GetDocumentByDocumentId(documentId);
			if (document != null)
			{
				aPath = document.DM_FullPath();
				OpenDocumentIfNotOpen(aProject, aPath);
				aProject.DM_DataModel().LoadDocumentByPath(aPath);
			}
		}
	}
}
