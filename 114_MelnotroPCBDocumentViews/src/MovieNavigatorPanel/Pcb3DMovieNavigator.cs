/*
 * Presents a 3D movie panel handler as a WPF document view, passing the panel interface's
 * enable/disable and board-update calls to the handler given at construction.
 */
using Melnotro.Dxp.Classes.Wpf;
using RT_ClientServerInterface;
using System.Runtime.InteropServices;
using PCBInterfaces;

namespace Melnotro.PCB.DocumentViews.MovieNavigatorPanel
{
	public class Pcb3DMovieNavigator : WpfDocumentView, IPCB3DMoviePanelInterface
	{
		/// <summary>
		/// Set to null by Dispose; both forwarding methods use null-conditional calls, so after
		/// disposal they do nothing.
		/// </summary>
		private IPCB3DMoviePanelInterface pcb3DMoviePanel;
		public Pcb3DMovieNavigator(DXP.ServerPanelForm argFrm,
                               string argViewName,
                               IServerDocument argOwnerDocument,
                               IPCB3DMoviePanelInterface pcb3DPanelHandler,
                               string argCaption)
										: base(argFrm, argViewName, argOwnerDocument,argCaption)
		{
			pcb3DMoviePanel = pcb3DPanelHandler;
		}

		public void EnableDisableControls([In][MarshalAs(UnmanagedType.I1)]bool argEnable)
		{
			pcb3DMoviePanel?.EnableDisableControls(argEnable);
		}

		public void UpdateFromBoard([In]int argToFocusKeyFrameID)
		{
			pcb3DMoviePanel?.UpdateFromBoard(argToFocusKeyFrameID);
		}
		
		protected override void Dispose(bool disposing)
		{
			// Cleared before base disposal so later forwarded calls no longer reach the handler.
			pcb3DMoviePanel = null;
			base.Dispose(disposing);
		}
	}
}
