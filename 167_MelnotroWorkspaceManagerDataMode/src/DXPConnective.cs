/*
 * Declares a COM-visible workspace object type whose only member is a constructor passing its
 * document to AbstractObjects.
 */
using System.Runtime.InteropServices;

namespace Melnotro.WorkspaceManager.DataModel
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("37B15948-EB29-4B30-9A36-D23778E28D33")]
    [ComVisible(true)]
    internal class DXPConnective : AbstractObjects
    {
        public DXPConnective(Connective aDocument) : 
            base(aDocument)
        { 
        }
    }
}
