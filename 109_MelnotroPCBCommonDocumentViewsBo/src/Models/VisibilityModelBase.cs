/*
 * Base for visibility rows: it keeps the board model and a fixed display name, and offers virtual
 * visibility, opacity, draft and mixed members that this base only stores or leaves at their
 * defaults.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
public class VisibilityModelBase
{
    private readonly string name;
    
    protected readonly Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra.BoardModel Board;
    public VisibilityModelBase(Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra.BoardModel model, string name)
    {
        Board = model;
        this.name = name;
    }

    /// <summary>
    /// A cached draft choice; null means it has not been read yet.
    /// </summary>
    public bool? IsDraft { get; set; }
    
    public virtual bool IsVisible { get; set; }
    
    public virtual float Opacity { get; set; }
    
    public virtual bool DraftMode { get; set; }
    
    public string Name => name;
    
    public virtual bool IsMixed { get;  }

    /// <summary>
    /// Clearing the cache makes WirebondsVisibilityModel.DraftMode read the draw mode from the
    /// board again.
    /// </summary>
    public void ResetDraftState() => IsDraft = null;
}
