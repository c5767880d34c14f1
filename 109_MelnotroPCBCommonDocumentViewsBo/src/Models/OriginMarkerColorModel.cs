/*
 * Colour-list entry for the origin marker. Its colour is stored on GraphicalConfiguration2D, while
 * its show flag is stored on GraphicalConfiguration. Both setters call RefreshViewAndSetModified.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class OriginMarkerColorModel : SystemColorModel
{
        private const string OriginMarkerColorName = "Origin Marker";
        
        public OriginMarkerColorModel(BoardModel boardModel) : base(boardModel, OriginMarkerColorName)
        {
                
        }

        public override uint Color2
        {
            
                get
                {
                        return Board.GraphicalConfiguration2D.GetState_OriginMarkerColor();
                }
            set
            {
                    Board.GraphicalConfiguration2D.SetState_OriginMarkerColor(value);
                    Board.RefreshViewAndSetModified();
            }
        }

        /// <summary>
        /// Visibility reads and writes GraphicalConfiguration, not the GraphicalConfiguration2D
        /// object that holds the colour above.
        /// </summary>
        public override bool IsVisible
        {
                get
                {
                        return Board.GraphicalConfiguration.GetState_ShowOriginMarker();
                }
                set
                {
                        Board.GraphicalConfiguration.SetState_ShowOriginMarker(value);
                        Board.RefreshViewAndSetModified();
                }
        }

        public override bool CanBeHidden => true;
        
}
