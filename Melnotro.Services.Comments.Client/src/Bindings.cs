/*
 * Declares the kinds of binding an annotation can carry, each a subclass of the abstract Binding
 * that adds only string properties. Binding carries a JsonConverter attribute, so Newtonsoft
 * routes every value typed as Binding through JsonInheritanceConverter. That covers the
 * collections in the annotation types and the field in BindingDTO.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.Comments.Client
{
    /// <summary>What an annotation is bound to; sent with its kind.</summary>
    [JsonConverter(typeof(JsonInheritanceConverter))]
    public abstract class Binding
    {
    }

    /// <summary>A binding sent on its own.</summary>
    public class BindingDTO
    {
        /// <summary>
        /// Typed as the abstract Binding, so the concrete kind is written and read through the
        /// converter on that class, not by this property's declared type.
        /// </summary>
        public Binding Binding { get; set; }
    }

    /// <summary>
    /// Points at a single BOM row by its id alone.
    /// </summary>
    public class MBomRowBinding : Binding
    {
        public string BomRowId { get; set; }
    }

    /// <summary>
    /// Every field here is a string, Quantity and the revision fields included, so counts and
    /// states travel as text and are not checked as numbers.
    /// </summary>
    public class DesignBomRowBinding : Binding
    {
        public string BomDesignator { get; set; }
        public string CatalogItemUniqueId { get; set; }
        public string Comment { get; set; }
        public string ComponentType { get; set; }
        public string Description { get; set; }
        public string Designator { get; set; }
        public string DesignItemId { get; set; }
        public string Footprint { get; set; }
        public string ItemGUID { get; set; }
        public string LibRef { get; set; }
        public string Quantity { get; set; }
        public string Revision { get; set; }
        public string RevisionGUID { get; set; }
        public string RevisionID { get; set; }
        public string RevisionState { get; set; }
        public string RevisionStatus { get; set; }
        public string SchPartUniqueId { get; set; }
        public string SourceLibraryName { get; set; }
        public string Value { get; set; }
        public string VaultGUID { get; set; }
    }

    public class DesignReviewBinding : Binding
    {
        public string DesignReviewId { get; set; }
    }

    public class DocumentBinding : Binding
    {
        public string DocumentName { get; set; }
        public string DocumentType { get; set; }
    }

    public class ReleaseBinding : Binding
    {
        public string ReleaseId { get; set; }
    }

    /// <summary>
    /// A requirement is named three ways, all as strings: its id, its Hrid and its thread number.
    /// </summary>
    public class RequirementBinding : Binding
    {
        public string RequirementId { get; set; }
        public string RequirementHrid { get; set; }
        public string RequirementThreadNo { get; set; }
    }

    /// <summary>
    /// Binds to a revision by its commit hash only.
    /// </summary>
    public class RevisionBinding : Binding
    {
        public string CommitHash { get; set; }
    }

    /// <summary>
    /// The offsets and the screenshot flag are strings, not numbers or a bool, so callers parse
    /// them themselves.
    /// </summary>
    public class ViewerBinding : Binding
    {
        public string Data { get; set; }
        public string HasOriginalStateScreenshot { get; set; }
        public string IconOffsetX { get; set; }
        public string IconOffsetY { get; set; }
        public string LayersConfiguration { get; set; }
        public string LocationConfiguration { get; set; }
        public string ObjectType { get; set; }
        public string OriginOffsetX { get; set; }
        public string OriginOffsetY { get; set; }
        public string PageId { get; set; }
        public string Type { get; set; }
    }

    public class JiraBinding : Binding
    {
        public string IssueKey { get; set; }
    }

    /// <summary>
    /// Its only field is Id, unlike the other bindings, which name their kind of key.
    /// </summary>
    public class LwTaskBinding : Binding
    {
        public string Id { get; set; }
    }
}
