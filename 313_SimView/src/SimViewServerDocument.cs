/*
 * Chart events become notifications passed to the server document's NotifyViews. Each TViewManager
 * method wraps a fixed integer code, plus a wave, primitive or scroll direction where it needs
 * one, in one of four notification classes. Every send is gated on the enabled flag. That flag
 * starts false, so nothing is sent until SetProperty_Enabled(true) is called. The server document
 * is looked up on every send: the stored chart collection is cast back to IChartCollection, and
 * its server window is cast to IServerDocument. The notification classes only carry the code to
 * their base class and keep a payload that receivers read through GetState_ methods.
 */
using BasicTypes;
using DXP;
using RT_ClientServerInterface;
using SDFInterfaces;
using SDFViewNotifications;






namespace SimView
{
	/// <summary>
	/// Each of the 23 notifying methods uses its own code, and together they cover 0 through 22
	/// exactly once, so receivers can tell every event apart by code alone.
	/// </summary>
	public class TViewManager : TAbstractObjectWithRefCounting, IViewManager
    {
        /// <summary>
        /// Held as a plain object and recovered with Utils.Supports on each access instead of being
        /// stored typed.
        /// </summary>
        private readonly object charts;
        private bool enabled;

        private IChartCollection GetProperty_Charts()
        {
			// The return value of Supports is ignored; whatever the out parameter holds is
			// returned.
			Utils.Supports<IChartCollection>(charts, out var charts2);
			return charts2;
		}
        public bool GetProperty_Enabled()
        {
            return enabled;
        }
        public void SetProperty_Enabled(bool value)
        {
            enabled = value;
        }

        /// <summary>
        /// Lets every notifier test the same flag that SetProperty_Enabled writes.
        /// </summary>
        private bool Enabled => GetProperty_Enabled();

        public TViewManager(IChartCollection argOwnerChartCollection)
        {
            charts = argOwnerChartCollection;
            // Starts disabled, so calls made while the owning collection is still being set up
            // send nothing.
            enabled = false;
        }

        private IServerDocument ServerDocument()
        {
            // Resolved afresh on every send rather than cached, so it uses whatever server window
            // the collection reports at that moment.
            Utils.Supports<IServerDocument>(GetProperty_Charts().GetProperty_ServerWindow(), out var serverDocument);
            return serverDocument;
        }

        public void InvalidateWindows()
        {
            // Every notifier follows this pattern: check the flag, then build a new notification
            // and send it in the same call.
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(0));
            }
        }

        public void FullUpdate()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(1));
            }
        }

        public void UpdateChartTabs()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(2));
            }
        }

        public void NewPlotAdded()
        {
            if (Enabled)
            {
                ServerDocument().NotifyViews(new TViewNotification_NoParameter(9));
            }
        }

        public void XDivisionChange()
        {
            if (Enabled)
            {
                ServerDocument().NotifyViews(new TViewNotification_NoParameter(10));
            }
        }

        public void SelectWave(IPlottedWave argWave)
        {
            if (Enabled)
            {
				// The selected wave travels inside the notification so receivers can read it back
				// with GetState_Wave.
				ServerDocument().NotifyViews(new TViewNotification_Wave(3, argWave));
            }
        }

        public void UpdateCursorValues()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(4));
            }
        }

        public void UpdateWaveMeasurementValues()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(5));
            }
        }

        public void UpdateWavesList()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(6));
            }
        }

        public void UpdateMeasurementsList()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(21));
            }
        }

        public void ReportRunComplete()
        {
            if (Enabled)
            {
                ServerDocument().NotifyViews(new TViewNotification_NoParameter(22));
            }
        }

        public void UpdatePanelControls()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(7));
            }
        }

        public void InvalidChart()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(8));
            }
        }

        public void Scroll(TScrollDirection argScrollDirection)
        {
            if (Enabled)
            {
				// The direction is carried as payload; every scroll uses the same code, 12.
				ServerDocument().NotifyViews(new TViewNotification_Scroll(12, argScrollDirection));
            }
        }

        public void Export_ToScreen_Paint(IPrimitive argPrimitive)
        {
            if (Enabled)
            {
				// Codes 11 and 17 share the primitive notification class, so receivers must look
				// at the code to tell painting apart from destruction.
				ServerDocument().NotifyViews(new TViewNotification_Primitive(11, argPrimitive));
            }
        }

        public void DestroyingPrimitive(IPrimitive argPrimitive)
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_Primitive(17, argPrimitive));
            }
        }

        public void ZoomInAtCursor()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(13));
            }
        }

        public void ZoomOutAtCursor()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(14));
            }
        }

        public void ZoomInAtCentre()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(15));
            }
        }

        public void ZoomOutAtCentre()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(16));
            }
        }

        public void BeginSimViewBusy()
        {
            if (Enabled)
            {
				// Begin and End are sent separately, so if the flag changes between the two calls,
				// only one of them reaches the views.
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(18));
            }
        }

        public void EndSimViewBusy()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(19));
            }
        }

        public void OnPaint()
        {
            if (Enabled)
            {
				ServerDocument().NotifyViews(new TViewNotification_NoParameter(20));
            }
        }
    }

    public class TViewNotification_NoParameter : ViewNotification, IViewNotification_NoParameter, IViewNotification, INotification
    {
        /// <summary>
        /// The code goes to the ViewNotification base; this class adds no payload.
        /// </summary>
        public TViewNotification_NoParameter(int argCode)
            : base(argCode)
        {
        }
    }

    public class TViewNotification_Wave : ViewNotification, IViewNotification_Wave, IViewNotification, INotification
    {
        /// <summary>
        /// Set once in the constructor and only read back afterwards.
        /// </summary>
        private readonly IPlottedWave wave;

        public TViewNotification_Wave(int argCode, IPlottedWave argWave)
            : base(argCode)
        {
            wave = argWave;
        }

        public IPlottedWave GetState_Wave()
        {
            return wave;
        }
    }

    public class TViewNotification_Primitive : ViewNotification, IViewNotification_Primitive, IViewNotification, INotification
    {
        private readonly IPrimitive primitive;

        public TViewNotification_Primitive(int argCode, IPrimitive argPrimitive)
            : base(argCode)
        {
            primitive = argPrimitive;
        }

        public IPrimitive GetState_Primitive()
        {
            return primitive;
        }
    }


    public class TViewNotification_Scroll : ViewNotification, IViewNotification_Scroll, IViewNotification, INotification
    {
        /// <summary>
        /// Set once by the constructor and read back through GetState_ScrollDirection.
        /// </summary>
        private readonly TScrollDirection scrollDirection;

        public TViewNotification_Scroll(int argCode, TScrollDirection argScrollDirection)
            : base(argCode)
        {
            scrollDirection = argScrollDirection;
        }

        public TScrollDirection GetState_ScrollDirection()
        {
            return scrollDirection;
        }
    }
}
