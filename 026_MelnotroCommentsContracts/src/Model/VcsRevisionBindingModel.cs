/*
 * Shared VCS revision fields for the release and commit bindings. Each subclass fixes IsRelease:
 * true for releases and false for commits.
 */
using System;

namespace Melnotro.Comments.Contracts.Model;

public abstract class VcsRevisionBindingModel: BindingModel
{
    public abstract bool IsRelease { get; }
    
    public string VcsRevisionGuid { get; set; }
    public string Author { get; set; }
    public DateTime DateLocal { get; set; }
    public string RevisionUrl { get; set; }
    public string Name { get; set; }
    public string VersionName { get; set; }
}
