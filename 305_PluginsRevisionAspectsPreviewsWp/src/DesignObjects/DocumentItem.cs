/*
 * Abstract base for nodes in a document tree. The two Create overloads check their argument for
 * null and wrap either a vault record or a template revision in the matching subclass. That
 * subclass's constructor fills HRID, Type, ImagePath and Children. Data exposes the wrapped object
 * inside the assembly, and IsTemplate tells the two kinds apart.
 */
using System.Collections.ObjectModel;

using Melnotro.Controls.Wpf;

using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Utils;

namespace Plugins.RevisionAspects.Previews.Wpf.DesignObjects;

public abstract class DocumentItem : NotifyPropertyChangedBase,
                                     IContentTypeProvider,
                                     IImagePathProvider
{
    public static DocumentItem Create( EdmRecordWrapper record )
    {
        ContractsHelper.RequiresNotNullArgument( record, nameof( record ) );
        return new EdmRecordBasedDocumentItem( record );
    }

    public static DocumentItem Create( TemplateItemRevision template )
    {
        ContractsHelper.RequiresNotNullArgument( template, nameof( template ) );
        return new TemplateBasedDocumentItem( template );
    }

    public string? HRID { get; protected set; }
    public string? Type { get; protected set; }
    public string? ImagePath { get; set; }

    public override string ToString()
        => $"DocumentItem(HRID:{HRID}, Type:{Type}, ImagePath:{ImagePath}, Children#:[{Children.Count}])";

    /// <summary>
    /// Created once per item and never replaced. Subclasses add to it in their constructors, and
    /// ToString reports its count.
    /// </summary>
    public ObservableCollection<DocumentItem> Children { get; }
        = new();

    public abstract bool IsTemplate { get; }
    internal abstract Object? Data { get; }
}
