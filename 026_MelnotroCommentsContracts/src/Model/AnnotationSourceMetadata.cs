/*
 * Names the source of an annotation, with its version and icon.
 */
using System;

namespace Melnotro.Comments.Contracts.Model;

public class AnnotationSourceMetadata
{
    public string Source { get; set; }
    public string Version { get; set; }
    public string Icon { get; set; }
}
