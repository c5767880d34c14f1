/*
 * Keeps a reference to one document of a given kind in a project that is read anew on each access.
 * The document is matched by file name, and optionally falls back to the first document of that
 * kind. Setting DocFileName or calling NotifyCouldChange repeats the lookup. Changed is raised
 * only when the held document actually changes.
 */
namespace Melnotro.ActiveBOM.Server.EdpCommon
{
    using System;
    using System.Linq;
    using RT_Workspace;
    using Server.Common;

    public class ProjectDocumentReference
    {
        public event EventHandler Changed;

        private readonly Func<IProject> getProject;
		private IDocument document;
        private string docFileName;

        public ProjectDocumentReference(Func<IProject> projectProvider, string docKind, bool anyOfTypeIfNoSpecificFound = false)
        {
            this.getProject = projectProvider;
            this.DocKind = docKind;
            this.AnyOfTypeIfNoSpecificFound = anyOfTypeIfNoSpecificFound;
        }

        public IProject Project => this.getProject.Invoke();

        public string DocKind
        {
            get;
        }

        public bool AnyOfTypeIfNoSpecificFound
        {
            get;
        }

        public string DocFileName
        {
            get { return this.docFileName; }
            set
            {
                this.docFileName = value;
                this.NotifyCouldChange();
            }
        }

        public IDocument Document
        {
			get => this.document; 
			set
			{
				// Assigning the same document again does nothing and raises no event.
				if (value == this.document)
				{
					return;
				}

				this.document = value;
                // Keeps the file name in step, so a later lookup finds the same file. A null
                // document clears the name too.
                this.docFileName = value?.DM_FileName();
				this.OnChanged();
			}
        }

		public void NotifyCouldChange()
		{
			// If nothing is found and no document was held, Document is set to null again, which
			// does nothing, so no event is raised.
			var found = this.FindDocument();
			if (found == null && this.document != null)
			{
				// Nothing found: the document goes but the file name stays, so the document is
				// found again once it is back in the project.
				this.document = null;
				this.OnChanged();
				return;
			}

			this.Document = found;
		}

		protected void OnChanged()
        {
			this.Changed?.Invoke(this, EventArgs.Empty);
        }

        private IDocument FindDocument()
        {
	        if (this.Project == null)
	        {
		        return null;
	        }

            var docs = this.Project.LogicalDocuments()
                .Where(d => d.DM_DocumentKind() == this.DocKind)
                .ToList();

            // With no file name set, no specific document is targeted.
            var targeted = string.IsNullOrEmpty(this.DocFileName) ? null : docs.FirstOrDefault(d => d.DM_FileName() == this.DocFileName);
            if (!this.AnyOfTypeIfNoSpecificFound)
            {
	            return targeted;
            }

            // In fallback mode, a missing or unmatched file name gives the first document of the
            // kind, or null if the project has none.
            return targeted ?? docs.FirstOrDefault();
        }
    }
}
