using System.Collections.Generic;
using System.Linq;
using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// The synchronizers of a system design document with its harness (wiring diagram) documents: the
/// harness definitions paired, then per harness document its connectors, no-connects and connections.
/// </summary>
internal abstract class DocumentComparator_HarnessSourceDocumentSynchronizerBase : DocumentComparator_ListPairs
{
	/// <summary>
	/// The harness (entry designator) the pairs are made for; empty for all.
	/// </summary>
	protected string designator;

	/// <summary>
	/// The command's parameters (e.g. Sources=A;B).
	/// </summary>
	protected string parameters;

	/// <summary>
	/// The documents as the difference manager holds them when read (either may be missing).
	/// </summary>
	protected Document targetDocument => TargetDocument;

	protected Document referenceDocument => ReferenceDocument;

	protected DocumentComparator_HarnessSourceDocumentSynchronizerBase(IDifferenceManager aDifferenceManager, string aDesignator, string aParameters = null)
		: base(aDifferenceManager)
	{
		designator = aDesignator ?? string.Empty;
		parameters = aParameters ?? string.Empty;
	}

	/// <summary>
	/// The harness definitions of both documents (those with a source), restricted to the designator's.
	/// </summary>
	protected ListPair_SystemDesignDefinitions CreateDefinitionListPairs()
	{
		DMObjectList Definitions(Document aDocument)
		{
			DMObjectList list = new DMObjectList(aDocument);
			if (aDocument == null)
			{
				return list;
			}
			foreach (DMObject definition in aDocument.HarnessDefinitions)
			{
				if (ListPair_SystemDesignDefinitions.IsValidToAdd(definition) && IsDesignatorsDefinition(definition))
				{
					list.Add(definition);
				}
			}
			return list;
		}
		return new ListPair_SystemDesignDefinitions(this, Definitions(targetDocument), Definitions(referenceDocument));
	}

	private bool IsDesignatorsDefinition(DMObject aDefinition)
	{
		return string.IsNullOrEmpty(designator) || !(aDefinition is SystemDesignHarnessDefinition harnessDefinition)
			|| harnessDefinition.Entries.OfType<SystemDesignEntryDefinition>().Any(entry => DXP.StringUtils.SameStr(entry.Designator, designator));
	}

	/// <summary>
	/// The connectors (components) and no-connects of a harness document against the other document's.
	/// </summary>
	protected IEnumerable<ListPair> CreateConnectorsListPairs(Dictionary<string, ComponentMapping> aComponentMappings, Document aTargetDocument, Document aReferenceDocument)
	{
		yield return new ListPair_WiringDiagramConnectors(this, aTargetDocument.Components, aReferenceDocument.Components, aComponentMappings);
		yield return new ListPair_WiringDiagramNoConnects(this, ComparatorReaders.GetHarnessNoConnectObjects(aTargetDocument), ComparatorReaders.GetHarnessNoConnectObjects(aReferenceDocument), aComponentMappings);
	}

	/// <summary>
	/// The connections (the nets) of a harness document against the other document's.
	/// </summary>
	protected ListPair CreateConnectionsListPairs(Document aTargetDocument, Document aReferenceDocument)
	{
		return new ListPair_WiringDiagramConnections(this, aTargetDocument.Nets, aReferenceDocument.Nets);
	}

	/// <summary>
	/// The wiring diagram documents of the harness projects the document's harness definitions name.
	/// </summary>
	protected IEnumerable<Document> GetHarnessDocuments(Document aDocument)
	{
		foreach (DMObject definition in aDocument.HarnessDefinitions)
		{
			if (!(definition is SystemDesignHarnessDefinition harnessDefinition) || string.IsNullOrEmpty(harnessDefinition.Source))
			{
				continue;
			}
			RT_Workspace.IProject project = EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(harnessDefinition.Source);
			for (int i = 0, count = project?.DM_LogicalDocumentCount() ?? 0; i < count; i++)
			{
				RT_Workspace.IDocument document = project.DM_LogicalDocuments(i);
				if (document.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram)
				{
					yield return WrapperFactory.Instance.ConnectiveToDocument(document);
				}
			}
		}
	}

	/// <summary>
	/// Takes the harness designator the system design document gives for a harness project (its
	/// FindDefinitionForHarness) for the pairs made next.
	/// </summary>
	protected void FindDesignator(string aHarnessDesignator)
	{
		designator = aHarnessDesignator ?? string.Empty;
	}
}
