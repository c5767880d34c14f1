/*
 * Binds an annotation to a location in a viewer page, with its object type, location and layer
 * settings, icon and origin offsets, and extra data.
 */
using System;

namespace Melnotro.Comments.Contracts.Model;

public class ViewerBindingModel : BindingModel
{
    public string PageId { get; set; }
    public string HasOriginalStateScreenshot { get; set; }
    public string Type { get; set; }
    public string ObjectType { get; set; }
    public string LocationConfiguration { get; set; }
    public string LayersConfiguration { get; set; }
    public string IconOffsetX { get; set; }
    public string IconOffsetY { get; set; }
    public string OriginOffsetX { get; set; }
    public string OriginOffsetY { get; set; }
    public string Data { get; set; }    
}
