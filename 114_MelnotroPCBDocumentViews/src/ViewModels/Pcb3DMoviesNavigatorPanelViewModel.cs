/*
 * Builds a bindable snapshot of the board's current 3D movie. UpdateFromBoard asks the board's
 * movie manager for the current movie and wraps each key frame with its position. It then sets the
 * preview track bar's maximum to the movie's duration and selects the key frame whose ID matches
 * the one passed. A full-update view notification repeats that read with the ID of the frame
 * selected now, so the selection survives the rebuild. Dispose drops the board, so any later
 * update finds nothing and clears the panel.
 */
using System;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.PCB.DocumentViews.MovieNavigatorPanel.Models;
using DXP;
using PCB3DMovieMakerInterfaces;
using PCBInterfaces;
using RT_ClientServerInterface;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.PCB.DocumentViews.ViewModels
{
    /// <summary>
    /// The 3D movies panel of a PCB document: the board's current movie and its key frames, read
    /// again when the host asks (UpdateFromBoard), with the key frame asked for focused; the
    /// preview track bar spans the movie's duration. The host enables and disables the controls.
    /// </summary>
    public class Pcb3DMoviesNavigatorPanelViewModel : NotifyPropertyChangedBase, IPCB3DMoviePanelInterface, IServerViewNotificationHandler, IDisposable
    {
        private IPCB_Board4 board;
        private Movie currentMovie;
        private KeyFrame selectedKeyFrame;
        private bool controlsEnabled = true;

        public Pcb3DMoviesNavigatorPanelViewModel(ServerDocumentReference documentReference)
        {
            // The board stays null when the reference, its document or the board is missing or of
            // another type; every UpdateFromBoard then clears the panel.
            board = (documentReference?.Document as IPCBDocumentInterface)?.GetIBoard() as IPCB_Board4;
            Preview = new TrackBarPreview();
        }

        public TrackBarPreview Preview { get; }

        public Movie CurrentMovie
        {
            get => currentMovie;
            private set => Set(ref currentMovie, value, "CurrentMovie");
        }

        public KeyFrame SelectedKeyFrame
        {
            get => selectedKeyFrame;
            set => Set(ref selectedKeyFrame, value, "SelectedKeyFrame");
        }

        public bool ControlsEnabled
        {
            get => controlsEnabled;
            private set => Set(ref controlsEnabled, value, "ControlsEnabled");
        }

        public void UpdateFromBoard(int argToFocusKeyFrameID)
        {
            IPCB3DMovieManager manager = board?.GetState_PCB3DMovieManager();
            // A missing manager, an unknown current movie ID or a result of another type all give
            // a null movie.
            var movie = manager?.GetState_3DMovieById(manager.GetState_CurrentMovieID()) as IPCB3DMovie;
            if (movie is null)
            {
                CurrentMovie = null;
                SelectedKeyFrame = null;
                return;
            }

            var frames = new ObservableItemsCollection<KeyFrame>();
            // Each KeyFrame keeps its position in the movie, so frame 0 is the first the movie
            // returns.
            for (int position = 0; position < movie.GetState_KeyFrameCount(); position++)
            {
                frames.Add(new KeyFrame(movie.GetState_KeyFrameByPos(position), position));
            }

            // A new Movie replaces the old one on each update, so bindings see a change even when
            // the frames are the same.
            CurrentMovie = new Movie(movie) { Frames = frames };
            Preview.Max = movie.GetState_Duration();
            // The selection is cleared before the search, so it stays null when no frame has the
            // ID. If several frames share the ID, the last one wins.
            SelectedKeyFrame = null;
            foreach (KeyFrame frame in frames)
            {
                if ((frame.Pcb3DKeyFrame as IPCB3DKeyFrame)?.GetState_ID() == argToFocusKeyFrameID)
                {
                    SelectedKeyFrame = frame;
                }
            }
        }

        public void EnableDisableControls(bool argEnable)
        {
            ControlsEnabled = argEnable;
        }

        /// <summary>A board view notification reads the board's movie again.</summary>
        public void ReceiveNotification(INotification notification)
        {
            if (notification is PCBViewNotificationsInterface.IViewNotification_NoParameter noParameter
                && noParameter.GetCode() == PCBViewNotificationsInterface.Consts.cViewNotification_FullUpdate)
            {
                // Passes -1 when nothing is selected, so the rebuilt panel selects no frame unless
                // a key frame has ID -1.
                UpdateFromBoard((SelectedKeyFrame?.Pcb3DKeyFrame as IPCB3DKeyFrame)?.GetState_ID() ?? -1);
            }
        }

        public void Dispose()
        {
            board = null;
        }
    }
}
