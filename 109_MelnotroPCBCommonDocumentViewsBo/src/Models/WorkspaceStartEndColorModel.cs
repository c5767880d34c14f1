/*
 * Colour-list entry for the workspace start and end colours, used for either the 2D or the 3D
 * view. A flag fixed at construction picks both the display name and which graphical
 * configuration, 2D or 3D, every getter and setter uses. Each setter writes one configuration and
 * then calls RefreshView.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class WorkspaceStartEndColorModel : SystemColorModel
{
        /// <summary>
        /// Assigned only in the constructor, so one instance always stays on the same
        /// configuration.
        /// </summary>
        private bool is3DWorkspace;
        
        private const string WorkspaceStartEnd2DColorName = "Workspace in 2D Mode Start / End";
        private const string WorkspaceStartEnd3DColorName = "Workspace in 3D Mode Start / End";

        /// <summary>
        /// For example, new WorkspaceStartEndColorModel(board, true) is labelled "Workspace in 3D
        /// Mode Start / End" and its Color1 reads
        /// GraphicalConfiguration3D.GetState_WorkspaceBeginColor. The default argument false
        /// selects the 2D name and GraphicalConfiguration2D.
        /// </summary>
        public WorkspaceStartEndColorModel(BoardModel boardModel, bool is3DWorkspace = false) : base(boardModel, is3DWorkspace ? WorkspaceStartEnd3DColorName : WorkspaceStartEnd2DColorName) 
        {
                this.is3DWorkspace = is3DWorkspace;
        }
        
        public override uint Color1
        {
           
                get
                {
                        return is3DWorkspace ? Board.GraphicalConfiguration3D.GetState_WorkspaceBeginColor() : Board.GraphicalConfiguration2D.GetState_WorkspaceBeginColor();
                }
            set
            {
                    if (is3DWorkspace)
                    {
                            Board.GraphicalConfiguration3D.SetState_WorkspaceBeginColor(value);
                    }
                    else
                    {
                            Board.GraphicalConfiguration2D.SetState_WorkspaceBeginColor(value);
                    }
                    
                    // The refresh runs after either branch, so a 2D or a 3D write is followed by
                    // the same RefreshView call.
                    Board.RefreshView();
            }
        }

        public override bool HasColor1 { get { return true; } }

        public override uint Color2
        {
                get
                {
                        return is3DWorkspace ? Board.GraphicalConfiguration3D.GetState_WorkspaceEndColor() : Board.GraphicalConfiguration2D.GetState_WorkspaceEndColor();
                }
            set
            {
                    if (is3DWorkspace)
                    {
                            Board.GraphicalConfiguration3D.SetState_WorkspaceEndColor(value);
                    }
                    else
                    {
                            Board.GraphicalConfiguration2D.SetState_WorkspaceEndColor(value);
                    }
                    Board.RefreshView();
            }
        }
}
