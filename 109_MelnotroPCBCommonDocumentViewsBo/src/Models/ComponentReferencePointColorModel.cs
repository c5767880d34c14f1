/*
 * Colour-list entry for the component reference point. Its single colour and its show flag live on
 * the board's GraphicalConfiguration2D, and both setters call RefreshViewAndSetModified after
 * writing.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using System.ComponentModel;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class ComponentReferencePointColorModel : SystemColorModel
{
        private const string ComponentReferencePointColorName = "Component Reference Point";
        
        public ComponentReferencePointColorModel(BoardModel boardModel) : base(boardModel, ComponentReferencePointColorName)
        {
                
        }
        
        /// <summary>
        /// Only Color2 is overridden and HasColor1 is left to the base, so the entry exposes one
        /// colour, read live on each get.
        /// </summary>
        public override uint Color2
        {
            
                get
                {
                        return Board.GraphicalConfiguration2D.GetState_ComponentRefPointColor();

                }
                set
                {
                        Board.GraphicalConfiguration2D.SetState_ComponentRefPointColor(value);
                        Board.RefreshViewAndSetModified();

                }
        }

        /// <summary>
        /// Visibility writes the ShowComponentRefPoint flag directly; CanBeHidden below returns
        /// true so this entry can be hidden.
        /// </summary>
        public override bool IsVisible
        {
               
                get
                {
                        return Board.GraphicalConfiguration2D.GetState_ShowComponentRefPoint();
                }
                set
                {
                        Board.GraphicalConfiguration2D.SetState_ShowComponentRefPoint(value);
                        Board.RefreshViewAndSetModified();
                }
        }
        public override bool CanBeHidden => true;
        
}
