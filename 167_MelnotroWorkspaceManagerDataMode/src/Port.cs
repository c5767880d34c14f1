/*
 * Defines the port kind of net item. Both constructors hand their arguments to NetItem and set
 * ObjectKind to eIdPort, and CreateInstance returns a Port built from the same pair of arguments.
 * GetState_ConnectionCode turns the inherited Electric value into a port connection code through a
 * fixed lookup table.
 */
using Melnotro.Dxp.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// A Connective that exists on the inside of the source document and is used to exchange 
    /// an incoming net for an outgoing net through the boundary defined by the source document.
    /// </summary>
    internal class Port : NetItem
    {
        /*------------------------------------------------------------
         ACCESS METHODS
        ------------------------------------------------------------*/
        //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
        public bool IsPortComponent { get; set; }


        /*------------------------------------------------------------
         CONSTRUCTORS
        ------------------------------------------------------------*/
        public Port(Connective aDocument) : base(aDocument)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdPort;
        }
        public Port(Connective aDocument, Connective aSource) : base(aDocument, aSource)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdPort;
        }
        protected override NetItem CreateInstance(Connective aSourceDocument, Connective aSource)
        {
            // Building through the two-argument constructor keeps both the document and the source
            // pairing for the new port.
            return new Port(aSourceDocument, aSource);
        }
        public override RT_Workspace.TConnectionCode GetState_ConnectionCode()
        {
            // Electric's integer value indexes the table: 0 gives unspecified, 1 bidirectional, 2
            // input, and 3 through 7 all give output; a value above 7 or below 0 throws
            // IndexOutOfRangeException.
            return GetConnectionCodeForPort[(int)this.Electric];
        }
        /*---------------------------------------------------------
         Constants            
        ---------------------------------------------------------*/
        static readonly RT_Workspace.TConnectionCode[] GetConnectionCodeForPort = {
            RT_Workspace.TConnectionCode.eCC_PortUnspecified,
            RT_Workspace.TConnectionCode.eCC_PortBidirectional,
            RT_Workspace.TConnectionCode.eCC_PortInput,
            RT_Workspace.TConnectionCode.eCC_PortOutput,
            RT_Workspace.TConnectionCode.eCC_PortOutput,
            RT_Workspace.TConnectionCode.eCC_PortOutput,
            RT_Workspace.TConnectionCode.eCC_PortOutput,
            RT_Workspace.TConnectionCode.eCC_PortOutput
        };
        //---------------------------------------------------------
    }
}
