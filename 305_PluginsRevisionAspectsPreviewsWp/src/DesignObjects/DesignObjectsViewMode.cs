/*
 * Bit flags that choose which design objects to show. The combined members are unions of the three
 * base bits, so AllObjects is 7.
 */
namespace Plugins.RevisionAspects.Previews.Wpf.DesignObjects;

[Flags]
public enum DesignObjectsViewMode
{
    None               = 0,
    Released           = 1,
    Designs            = 2,
    BOM                = 4,
    ReleasedAndDesigns = Released | Designs,
    ReleasedAndBOMs    = Released | BOM,
    DesignsAndBOMs     = Designs  | BOM,
    AllObjects         = Released | Designs | BOM
}
