/*
 * Names a component template. Name is fixed at construction, while the revision GUID and Hrid stay
 * settable.
 */
namespace Melnotro.Edp.Search.Common.AFS.ComponentTemplates
{
    public class ComponentTemplateDescriptor
    {
        public string Name { get; }
        public string RevisionGuid { get; set; }
        public string Hrid { get; set; }

        public ComponentTemplateDescriptor(string name, string revisionGuid, string hrid)
        {
            Name = name;
            RevisionGuid = revisionGuid;
            Hrid = hrid;
        }
    }
}
