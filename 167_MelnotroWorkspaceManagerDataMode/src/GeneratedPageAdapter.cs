/*
 * Presents a GeneratedPage as IWSM_GeneratedPage on top of the connective adapter, forwarding
 * drawing and metafile handling to the page.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using rt_basic;
    using System;

    internal class GeneratedPageAdapter : ConnectiveAdapter, WS_Interfaces.IWSM_GeneratedPage
    {
        public GeneratedPageAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private GeneratedPage AdaptedObject => GetAdaptedObject<GeneratedPage>();

        public void DrawOn(System.IntPtr argCanvas, rt_basic.TRect argDrawRect)
        {
            // The canvas handle and rectangle are passed through unchanged; the adapter does not
            // inspect either.
            AdaptedObject.DrawOn(argCanvas, argDrawRect);
        }

        public void FreeMetafileIfPossible()
        {
            AdaptedObject.FreeMetafileIfPossible();
        }

        public void RestoreMetafileIfNeeded()
        {
            AdaptedObject.RestoreMetafileIfNeeded();
        }

        public void SaveMetafileToFile(System.String argFileName)
        {
            // Saves through the page's Metafile property rather than through a method on the page
            // itself.
            AdaptedObject.Metafile.SaveToFile(argFileName);
        }
    }
}
