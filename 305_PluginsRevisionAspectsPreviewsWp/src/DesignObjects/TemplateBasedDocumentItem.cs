/*
 * Wraps a template revision as a leaf document node whose HRID is the template's file name.
 */
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Managers;

namespace Plugins.RevisionAspects.Previews.Wpf.DesignObjects;

internal class TemplateBasedDocumentItem : DocumentItem
{
    private readonly TemplateItemRevision template;

    public TemplateBasedDocumentItem( TemplateItemRevision template )
    {
        this.template = template;
        HRID          = template.Filename;
        Type          = template.Type;
        ImagePath     = template.ImagePath;

        // When the template has no usable image path, the HRID is looked up through the shared
        // images manager. If no entry is found, ImagePath keeps its blank value.
        if ( String.IsNullOrWhiteSpace( ImagePath ) )
            if ( CommonImagesManager.Instance.GetImagesByDocumentHrid( new[] { HRID! } )
                    .TryGetValue( HRID!, out var imagePath ) )
                ImagePath = imagePath;
    }

    public override bool IsTemplate => true;
    internal override object? Data => template;
}
