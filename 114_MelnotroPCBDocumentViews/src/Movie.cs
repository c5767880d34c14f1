/*
 * Wraps a single 3D movie object so that WPF bindings can observe it. Title, FrameRate and
 * InterpolationMethod read from and write to the wrapped movie directly. Their setters write only
 * when the value actually changes, and then raise PropertyChanged. The key frame collection is
 * held locally, and any change to an item inside it is reported as a change to Frames.
 */
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.PCB.DocumentViews.MovieNavigatorPanel.Models;
using RT_PCB3DMovieMakerInterface;
using Melnotro.Controls.Wpf;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.PCB.DocumentViews
{
    public sealed class Movie : NotifyPropertyChangedBase
    {
        private ObservableItemsCollection<KeyFrame> frames;

        public RT_PCB3DMovieMakerInterface.IPCB_3DMovie Pcb3DMovie { get; private set; }

        /// <summary>
        /// Creates only the frame collection. Pcb3DMovie stays null because its setter is private
        /// and only the other constructor assigns it.
        /// </summary>
        public Movie()
        {
            // Assigned through the property rather than the field, so the ItemChanged subscription
            // is set up.
            Frames = new ObservableItemsCollection<KeyFrame>();
		}

        public Movie(RT_PCB3DMovieMakerInterface.IPCB_3DMovie pcb3dMovie)
        {
            Pcb3DMovie = pcb3dMovie;
            Frames = new ObservableItemsCollection<KeyFrame>();
        }

        public string Title
        {
            get => Pcb3DMovie.GetState_Name();
            set
            {
                // The getter reads the name back from the movie, so setting the same name neither
                // writes nor raises a notification.
                if (Title != value)
                {
                    Pcb3DMovie.SetState_Name(value);
                    OnPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Id and Duration are read live from the movie with no change notification, so bindings to
        /// them do not refresh on their own.
        /// </summary>
        public int Id => Pcb3DMovie.GetState_MovieId();

        public int FrameRate
        {
            get => Pcb3DMovie.GetState_FrameRate();
            set
            {
                if (FrameRate != value)
                {
                    Pcb3DMovie.SetState_FrameRate(value);
                    OnPropertyChanged("FrameRate");
                }
            }
        }

        public double Duration => Pcb3DMovie.GetState_Duration();

        public TPCB_3DKeyFrameInterpolationMethod InterpolationMethod
        {
            get => Pcb3DMovie.GetState_FrameInterpolationMethod();
            set
            {
                if (InterpolationMethod != value)
                {
                    Pcb3DMovie.SetState_FrameInterpolationMethod(value);
                    OnPropertyChanged("InterpolationMethod");
                }
            }
        }

        public ObservableItemsCollection<KeyFrame> Frames
        {
            get => frames;
            // Unsubscribes from the old collection before replacing it and subscribes to the new
            // one. A collection that has been replaced therefore no longer raises notifications
            // for this movie.
            set
            {
                if (frames != null)
                {
                    frames.ItemChanged -= OnFrameChanged;
                }

                Set(ref frames, value, "Frames");

                if (frames != null)
                {
                    frames.ItemChanged += OnFrameChanged;
                }
            }
        }

        public override string ToString()
        {
            // string.Join calls ToString on each key frame and separates the results with commas.
            return $"3DMovie(Id:{Id}, FrameRate:{FrameRate}, Duration:{Duration}, Title:{Title}, Interpolation:{InterpolationMethod}, Frames:[{string.Join(",", Frames)}])";
        }

        /// <summary>
        /// Any property change on any key frame is raised as a Frames change, so bindings on the
        /// whole collection re-evaluate.
        /// </summary>
        private void OnFrameChanged(object sender, ItemPropertyChangedEventArgs<KeyFrame> e)
        {
            OnPropertyChanged("Frames");
        }
	}
}
