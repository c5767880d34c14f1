/*
 * Provides two colour-list entries for 3D body snap points: one for the body reference point and
 * one for custom snap points. Each passes its display name to SystemColorModel. Each keeps no
 * value of its own: Color2 and IsVisible read and write the board's GraphicalConfiguration2D on
 * every access, and each setter then calls RefreshViewAndSetModified.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class ThreeDBodyReferencePointColorModelReference : SystemColorModel
{
        private const string ThreeDBodyReferencePointColorName = "3D Body Reference Point";

        public ThreeDBodyReferencePointColorModelReference(BoardModel boardModel) : base(boardModel, ThreeDBodyReferencePointColorName)
        {
                
        }
        
        /// <summary>
        /// Only Color2 is overridden and HasColor1 is left to the base, so this entry exposes one
        /// colour, read live from the board on each get.
        /// </summary>
        public override uint Color2
        {
            
                get
                {
                        return Board.GraphicalConfiguration2D.GetState_ComponentBodyRefPointColor();

                }
                set
                {
                        Board.GraphicalConfiguration2D.SetState_ComponentBodyRefPointColor(value);
                        Board.RefreshViewAndSetModified();

                }
        }

        /// <summary>
        /// Visibility is bound to the ShowComponentSnapReference flag, which pairs with the
        /// ComponentBodyRefPointColor colour above.
        /// </summary>
        public override bool IsVisible
        {
               
                get
                {
                        return Board.GraphicalConfiguration2D.GetState_ShowComponentSnapReference();
                }
                set
                {
                        Board.GraphicalConfiguration2D.SetState_ShowComponentSnapReference(value);
                        Board.RefreshViewAndSetModified();
                }
        }
        public override bool CanBeHidden => true;
}

/// <summary>
/// This has the same shape as the reference entry but is bound to the snap point colour and the
/// ShowComponentSnapCustom flag. The two entries therefore store their colour and show flag
/// separately on the board.
/// </summary>
public class ThreeDBodyReferencePointColorModelCustom : SystemColorModel
{
        private const string ThreeDBodyCustomPointColorName = "Custom Snap Points";


        public ThreeDBodyReferencePointColorModelCustom(BoardModel boardModel) : base(boardModel, ThreeDBodyCustomPointColorName)
        {
                
        }
        
        public override uint Color2
        {
            
                get
                {
                        return Board.GraphicalConfiguration2D.GetState_ComponentBodySnapPointColor();

                }
                set
                {
                        Board.GraphicalConfiguration2D.SetState_ComponentBodySnapPointColor(value);
                        Board.RefreshViewAndSetModified();

                }
        }

        public override bool IsVisible
        {
               
                get
                {
                        return Board.GraphicalConfiguration2D.GetState_ShowComponentSnapCustom();
                }
                set
                {
                        Board.GraphicalConfiguration2D.SetState_ShowComponentSnapCustom(value);
                        Board.RefreshViewAndSetModified();
                }
        }
        public override bool CanBeHidden => true;
}
