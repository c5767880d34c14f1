/*
 * View-model state for a preview track bar. It holds a maximum, which defaults to 100, a current
 * position and a tick value. A separate CurrentPositionChanged event is raised only when the
 * position actually changes.
 */
using Melnotro.Dxp.Classes.Wpf;
using System;

namespace Melnotro.PCB.DocumentViews
{
	public class TrackBarPreview : NotifyPropertyChangedBase
	{
		private double max;
		private double currentPosition;
		private double ticks;

		public TrackBarPreview()
		{
			Max = 100;
		}

		public event EventHandler CurrentPositionChanged;

		public double Max
		{
			get => max;
			set => Set(ref max, value, "Max");
		}

		public double CurrentPosition
		{
			get => currentPosition;
			set
			{
				if (currentPosition != value)
				{
					Set(ref currentPosition, value, "CurrentPosition");
					// Raised after Set has stored the new position and sent its notification, and
					// only when the value differs from the old one.
					CurrentPositionChanged?.Invoke(this, new EventArgs());
				}
			}
		}

		public double Ticks
		{
			get => ticks;
			set => Set(ref ticks, value, "Ticks");
		}
	}
}
