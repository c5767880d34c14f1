/*
 * Holds a document's annotation settings with defaults set in the constructor, and supplies an
 * adapter that wraps this object.
 */
using DOC = RT_Workspace;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentAnnotationOptions : AbstractObject
    {
		public int AnnotationStartValue { get; set; }
		public string AnnotationSuffix { get; set; }
		public bool AnnotationEnabled { get; set; }
		public DOC.TDocAnnotationScope AnnotationScope { get; set; }
		public bool AnnotationIndexControlEnabled { get; set; }
		public int AnnotationOrder { get; set; }

		/// <summary>
		/// Defaults: enabled, no annotation scope, index control off, start value 1, empty suffix
		/// and order -1.
		/// </summary>
		public DocumentAnnotationOptions() :
			base(null)
        {
			AnnotationEnabled = true;
			AnnotationScope = DOC.TDocAnnotationScope.annNoAnnotation;
			AnnotationIndexControlEnabled = false;
			AnnotationStartValue = 1;
			AnnotationSuffix = string.Empty;
			AnnotationOrder = -1;
		}

        /// <summary>
        /// Each call returns a new adapter bound to this options object.
        /// </summary>
        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new DocumentAnnotationOptionsAdapter(this);
        }
    }
}
