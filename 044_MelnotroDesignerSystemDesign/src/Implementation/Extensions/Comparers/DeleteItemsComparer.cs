/*
 * Orders drawing items for deletion so that connection points sort ahead of all other items.
 * Between two connection points, one whose IsClosedEnd is set comes first.
 */
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

namespace Melnotro.Designer.SystemDesign.Implementation.Extensions.Comparers
{
    public class DeleteItemsComparer : IComparer<DrawingDocumentItem>
    {
        public int Compare(DrawingDocumentItem x, DrawingDocumentItem y)
        {
            if (x == y)
            {
                return 0;
            }
            if (x is ConnectionPointDocumentItem && y is ConnectionPointDocumentItem)
            {
                ConnectionPointDocumentItem documentX = (ConnectionPointDocumentItem)x;
                ConnectionPointDocumentItem documentY = (ConnectionPointDocumentItem)y;
                // Example: x closed and y open gives -1, x open and y closed gives 1, and both
                // open gives 0. When x is closed the result is -1 whatever y is.
                if (documentX.IsClosedEnd)
                {
                    return -1;
                }
                else if (documentY.IsClosedEnd)
                {
                    return 1;
                }else
                {
                    return 0;
                }
            }
            else if(x is ConnectionPointDocumentItem){
				return -1;
			}else if(y is ConnectionPointDocumentItem){
				return 1;
			}
            return 0;			
        }
    }
}
