/*
 * Adapts a FrameHostForm to the host's ExternalForm and tears the frame down when the scene is
 * released. It runs the release callback, detaches the WPF content, disposes and closes the form,
 * then records that this happened.
 */
using DXP;
using RT_ClientServerInterface;
using System;
using Melnotro.PCB.FrameViews;

namespace Melnotro.License.FrameViews.Bootstrap
{
    class FrameExternalForm : ExternalForm, ISceneListener
    {
        private readonly Action releaseCallback;

        public FrameExternalForm(FrameHostForm argFrm, Action releaseCallback = null) : base(argFrm)
        {
            this.releaseCallback = releaseCallback;
        }

        /// <summary>
        /// Set only by SceneReleased and read by ParentWindowDestroyed.
        /// </summary>
        bool released = false;

        #region ISceneListener implementation
        public void SceneReleased()
        {
            // Runs while the view is still attached, so its bindings and container are cleaned up
            // before the child is removed.
            releaseCallback?.Invoke();

            if (Frm is FrameHostForm frameHostForm)
            {
                frameHostForm.WpfHost.Child = null;
                frameHostForm.Dispose();
            }

            Frm.Close();
            released = true;
        }
        #endregion ISceneListener implementation

        protected override void Dispose(bool disposing)
        {
        }

        public override void ParentWindowDestroyed()
        {
            // After a release the form is already closed, so the base teardown is skipped.
            if (released)
            {
                return;
            }

            base.ParentWindowDestroyed();
        }
    }
}
