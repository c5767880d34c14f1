/*
 * Adds ZoomToPoint, which zooms the current view onto one point by sending the PCB zoom command.
 */
using System;
using DXP;
using RT_ClientServerInterface;
using RT_PCB;
using RT_ProductFeatureInterfaces;
using rt_basic;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public abstract class HealthCheckTraitPrimitivePoint : HealthCheckTraitPrimitive
    {
        private const string PcbZoomCommandName = "PCB:Zoom";

        public HealthCheckTraitPrimitivePoint(IProductFeatures argProductFeatures, IPCB_Board argBoard)
            : base(argProductFeatures, argBoard)
        {
        }
        protected static void ZoomToPoint(TCoordPoint argPoint)
        {
            IServerDocumentView currentDocumentView = GlobalVars.Client.GetCurrentView();
            // Both corners of the zoom area are the same point, in mils; for x 100 and y 250, each
            // Location X reads 100mil and each Location Y reads 250mil.
            string parameters = string.Format("Action=AREA_DYNAMICZOOM|Location1.X={0}mil|Location2.X={0}mil|Location1.Y={1}mil|Location2.Y={1}mil",
                    argPoint.x, argPoint.y);

            var launcher = GlobalVars.Client as IProcessLauncher;
            // Nothing is sent if the client is not an IProcessLauncher.
            launcher?.SendMessage(new System.Text.StringBuilder(PcbZoomCommandName), new System.Text.StringBuilder(parameters), parameters.Length, currentDocumentView);
        }
    }
}
