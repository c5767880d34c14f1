/*
 * Finds where a BOM item's components appear in a project's schematic or PCB documents and jumps
 * to them. Callers build a handle with a component predicate, and TryNavigate then opens the
 * target document through the shared workspace and cross-probes the matching component. Schematic
 * handles look up one document by full path only when navigating. PCB handles are made up front,
 * one per matching component on each loaded PCB.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using RT_Workspace;

namespace Melnotro.ActiveBOM.Server.EdpCommon;

public abstract class CrossProbeHandle
{
	/// <summary>
	/// Fetched from the global client on every access rather than cached.
	/// </summary>
	protected static IWorkspace Workspace => (IWorkspace)DXP.GlobalVars.Client.GetDXPWorkspace();

	protected static void OpenDocument(IDocument document)
	{
		Workspace.DM_OpenProject(document.DM_FullPath(), true);
	}

	/// <summary>
	/// Discards TryNavigate's result, for callers that don't need to know whether a match was
	/// found.
	/// </summary>
	public void NavigateIfAvailable()
	{
		TryNavigate();
	}

	public abstract bool TryNavigate();
}

public class SchematicCrossProbeHandle : CrossProbeHandle {
	private readonly IProject project;
	private readonly string documentFullPath;
	private readonly System.Predicate<IComponent> componentPredicate;

	public SchematicCrossProbeHandle(IProject project, string documentFullPath, System.Predicate<IComponent> componentPredicate) {
		this.project = project;
		this.documentFullPath = documentFullPath;
		this.componentPredicate = componentPredicate;
	}

	public override bool TryNavigate() {
		// Returns false without opening anything when no logical document has exactly this full
		// path.
		IDocument document = project.GetLogicalDocuments().FirstOrDefault((IDocument d) => d.DM_FullPath() == documentFullPath);
		if (document == null) {
			return false;
		}

		// The project is compiled, if it needs it, before the document's components are read.
		if (project.DM_NeedsCompile()) {
			project.DM_Compile();
		}

		foreach (IComponent component in document.GetComponents()) {
			if (componentPredicate(component)) {
				OpenDocument(document);
				component.DM_DoCrossProbe();
				return true;
			}
		}

		// With no matching component the document is still opened, but false tells the caller that
		// no component was probed.
		OpenDocument(document);
		return false;
	}
}

public class PcbCrossProbeHandle : CrossProbeHandle {
	private readonly IDocument document;
	private readonly IComponent component;
	public string DocumentDisplayName => document.DM_FileName();

	/// <summary>
	/// Lazy: PCBs are only scrap-compiled and searched as the caller enumerates. Unloaded PCBs are
	/// skipped, and a PCB with three matching components yields three handles.
	/// </summary>
	public static IEnumerable<PcbCrossProbeHandle> ForOpenPCBs(IProject project, System.Predicate<IComponent> componentPredicate) {
		IEnumerable<IDocument> enumerable = from d in project.GetLogicalDocuments("PCB").ToList()
			where d.DM_DocumentKind() == "PCB"
			select d;
		foreach (IDocument doc in enumerable) {
			if (!doc.DM_DocumentIsLoaded()) {
				continue;
			}

			if (doc.DM_NeedsScrapCompile()) {
				doc.DM_ScrapCompile(true);
			}

			foreach (IComponent comp in doc.GetComponents()) {
				if (componentPredicate(comp)) {
					yield return new PcbCrossProbeHandle(doc, comp);
				}
			}
		}
	}

	public PcbCrossProbeHandle(IDocument document, IComponent component) {
		this.component = component;
		this.document = document;
	}

	public override bool TryNavigate() {
		OpenDocument(document);
		component.DM_DoCrossProbe();
		return true;
	}
}
