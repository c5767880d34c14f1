/*
 * Adds a Pitch dependency property, registered on this subclass without metadata, so an instance
 * that never sets it reads 0.0.
 */
using System.Windows;

namespace Melnotro.LayerStackManager.UI.Controls
{
    public class StaggeredMicroViaDrawingParams : MicroViaDrawingParams
    {
        public static readonly DependencyProperty PitchProperty;

        public double Pitch
        {
            get { return (double)GetValue(PitchProperty); }
            set { SetValue(PitchProperty, value); }
        }

        static StaggeredMicroViaDrawingParams()
        {
            PitchProperty = DependencyProperty.Register("Pitch", typeof(double), typeof(StaggeredMicroViaDrawingParams));
        }
    }
}
