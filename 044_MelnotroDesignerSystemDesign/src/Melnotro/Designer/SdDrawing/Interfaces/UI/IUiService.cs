using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Melnotro.Dxp.Interfaces.DxpRoot;
using RT_ClientServerInterface;
using RT_Dxp;
using RT_Navigation;

namespace Melnotro.Designer.SdDrawing.Interfaces.UI
{
    /// <summary>
    /// Service which provides UI functionality.
    /// </summary>
    public interface IUiService
    {
        /// <summary>
        /// The DXP server module which is currently in charge.
        /// </summary>
        /// <remarks>
        /// We can't access to Melnotro.Dxp.Interfaces from here as Sdr modules are consumed from the PCB client too.
        /// </remarks>
        DXP.ServerModule DxpServerModule { get; }

        /// <summary>
        /// Initializes the UI service with the server module.
        /// </summary>
        void Initialize(DXP.ServerModule dxpServerModule, bool noUiMode);
        
        /// <summary>
        /// Indicates whether there is no UI or not.
        /// </summary>
        bool NoUiMode { get; }

        /// <summary>
        /// Calls are meant to be paired with ResumeWindowPainting on the same handle; a handle left
        /// suspended keeps that window from repainting.
        /// </summary>
        void SuspendWindowPainting(IntPtr handle);
        
        /// <summary>
        /// Pass the same handle that was given to SuspendWindowPainting.
        /// </summary>
        void ResumeWindowPainting(IntPtr handle);
        
        /// <summary>
        /// Takes no arguments, so it cannot carry a selection; what the panel shows comes from
        /// state held elsewhere.
        /// </summary>
        void DisplayPropertiesPanel();

        /// <summary>
        /// Dispatches a DXP notification to the UI.
        /// </summary>
        void PropagateDxpNotification(INotification notification);
    }
}
