using RT_MBA2.SDK;
using RT_MBA.Types;

namespace CSharpPlugin.SDK
{
    /// <summary>
    /// SDK Object Adapter is used as an adapter for the low-level data model objects that are exposed to the SDK API user.
    /// </summary>
    internal class SdkObjectAdapter : IMBA2_SDK_CoreObject
    {
        public SdkObjectAdapter(Document document, object associatedObject, TMBAObjectKind associatedObjectKind)
        {
            this.Document = document;
            this.AssociatedObject = associatedObject;
            this.AssociatedObjectKind = associatedObjectKind;
        }

        public Document Document { get; }
        
        public object AssociatedObject { get; }
        
        public TMBAObjectKind AssociatedObjectKind { get; }

        public TMBAObjectKind GetObjectKind()
        {
            return AssociatedObjectKind;
        }

        public IMBA2_SDK_Document GetDocument()
        {
            return Document;
        }
    }
}
