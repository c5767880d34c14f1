/*
 * Maps the bond wire row of the visibility UI onto the board's graphical configuration. Visibility
 * and draft both write the wirebonds draw mode (hidden, draft or full), while opacity is stored
 * per layer for each layer that GetAllLayers yields. Visibility and draft changes redraw at once
 * through RefreshViewAndSetModified; opacity changes redraw through DelayedInvoke, so rapid edits
 * lead to a single refresh.
 */
using System.Linq;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class WirebondsVisibilityModel : VisibilityModelBase
{
    protected const string WirebondsVisibilityName = "Bond Wires";

    public WirebondsVisibilityModel(Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra.BoardModel model)
        : base(model, WirebondsVisibilityName)
    {
    }
    public override bool IsVisible
    {
        get => Board.GraphicalConfiguration.GetState_WirebondsDrawMode() != RT_PCB.TDrawModeEx.eViewDrawHidden;
        set
        {
            if (value)
            {
                // Showing the row uses draft only when the cached IsDraft is true; if it is null
                // or false, full drawing is used.
                var drawMode = IsDraft is true ? RT_PCB.TDrawModeEx.eViewDrawDraft : RT_PCB.TDrawModeEx.eViewDrawFull;
                Board.GraphicalConfiguration.SetState_WirebondsDrawMode(drawMode);
            }
            else
            {
                Board.GraphicalConfiguration.SetState_WirebondsDrawMode(RT_PCB.TDrawModeEx.eViewDrawHidden);
            }
            Board.RefreshViewAndSetModified();
        }
    }

    public override float Opacity
    {
        // Reports the highest per-layer opacity; IsMixed tells whether the layers differ.
        get => Board.GetAllLayers().Max(layer => Board.GraphicalConfiguration.GetState_WirebondsOpacity(layer.V7_LayerID()));
        set
        {
            foreach (var layer in Board.GetAllLayers())
            {
                Board.GraphicalConfiguration.SetState_WirebondsOpacity(layer.V7_LayerID(), value);
            }

            Infra.DelayedInvoke.Execute(Board.RefreshView);
        }
    }

    public override bool DraftMode
    {
        // Returns the cached IsDraft if set; otherwise it reads whether the draw mode is draft and
        // caches that.
        get => IsDraft ?? (IsDraft = Board.GraphicalConfiguration.GetState_WirebondsDrawMode() == RT_PCB.TDrawModeEx.eViewDrawDraft) ?? false;
        set
        {
            IsDraft = value;
            // While hidden, only the choice is stored; the IsVisible setter applies it on the next
            // show.
            if (!IsVisible) return;
            
            Board.GraphicalConfiguration.SetState_WirebondsDrawMode(value ? RT_PCB.TDrawModeEx.eViewDrawDraft : RT_PCB.TDrawModeEx.eViewDrawFull);
            Board.RefreshViewAndSetModified();
        }
    }

    public override bool IsMixed
    {
        get
        {
            // The result is mixed when any layer's opacity differs from the first layer's by more
            // than 0.001. For example, 0.5 and 0.5005 are not mixed, but 0.5 and 0.6 are. With no
            // layers the result is false.
            const double epsilon = 0.001;
            float? value = null;
            foreach (var layer in Board.GetAllLayers())
            {
                if (value == null)
                {
                    value = Board.GraphicalConfiguration.GetState_WirebondsOpacity(layer.V7_LayerID());
                }
                else if (Math.Abs(Board.GraphicalConfiguration.GetState_WirebondsOpacity(layer.V7_LayerID()) - value.Value) > epsilon)
                {
                    return true;
                }
            }
            
            return false;
        }
    }
}
