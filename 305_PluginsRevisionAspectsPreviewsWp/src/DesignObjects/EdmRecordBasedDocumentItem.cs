/*
 * Wraps a vault record as a document node. Type comes from the caption, or from the document kind
 * when the caption is null.
 */
using VaultExplorer.Common.Classes;

namespace Plugins.RevisionAspects.Previews.Wpf.DesignObjects;

internal class EdmRecordBasedDocumentItem : DocumentItem
{
    private readonly EdmRecordWrapper record;

    public EdmRecordBasedDocumentItem( EdmRecordWrapper record )
    {
        this.record = record;
        HRID      = record.HRID;
        Type      = record.Caption ?? record.DocKind;
        ImagePath = record.ImagePath;

        // Builds the subtree recursively. All child records are added before any child templates,
        // so records come first in Children.
        foreach ( var child in record.Children )
            Children.Add( new EdmRecordBasedDocumentItem( child ) );
        foreach ( var child in record.ChildTemplates )
            Children.Add( new TemplateBasedDocumentItem( child ) );
    }

    public override bool IsTemplate => false;
    internal override object? Data => record;
}
