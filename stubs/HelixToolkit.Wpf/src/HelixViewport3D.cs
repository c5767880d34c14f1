// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): the 3D viewport control, a
// WPF Viewport3D with a camera that switches between perspective and orthographic projection.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Media3D;

[assembly: XmlnsDefinition("http://helix-toolkit.org/wpf", "HelixToolkit.Wpf")]

namespace HelixToolkit.Wpf
{
    public class HelixViewport3D : ContentControl
    {
        public static readonly DependencyProperty OrthographicProperty = DependencyProperty.Register(
            nameof(Orthographic), typeof(bool), typeof(HelixViewport3D),
            new PropertyMetadata(false, (d, e) => ((HelixViewport3D)d).OnOrthographicChanged()));

        /// <summary>
        /// Stored but read by nothing, since this stub has no mouse handling. Helix Toolkit's
        /// viewport lets the user rotate the camera with the mouse when this is true.
        /// </summary>
        public static readonly DependencyProperty IsRotationEnabledProperty = DependencyProperty.Register(
            nameof(IsRotationEnabled), typeof(bool), typeof(HelixViewport3D), new PropertyMetadata(true));

        /// <summary>
        /// Stored but never shown, unlike Helix Toolkit, which draws its title texts in the
        /// viewport.
        /// </summary>
        public static readonly DependencyProperty SubTitleProperty = DependencyProperty.Register(
            nameof(SubTitle), typeof(string), typeof(HelixViewport3D), new PropertyMetadata(null));

        public static readonly DependencyProperty TitleBackgroundProperty = DependencyProperty.Register(
            nameof(TitleBackground), typeof(Brush), typeof(HelixViewport3D), new PropertyMetadata(null));

        private readonly Viewport3D viewport = new Viewport3D();

        public HelixViewport3D()
        {
            viewport.Camera = new PerspectiveCamera(new Point3D(0, 0, 10), new Vector3D(0, 0, -10), new Vector3D(0, 1, 0), 45);
            Content = viewport;
        }

        public Visual3DCollection Children => viewport.Children;

        public ProjectionCamera Camera => (ProjectionCamera)viewport.Camera;

        public bool Orthographic
        {
            get => (bool)GetValue(OrthographicProperty);
            set => SetValue(OrthographicProperty, value);
        }

        public bool IsRotationEnabled
        {
            get => (bool)GetValue(IsRotationEnabledProperty);
            set => SetValue(IsRotationEnabledProperty, value);
        }

        public string SubTitle
        {
            get => (string)GetValue(SubTitleProperty);
            set => SetValue(SubTitleProperty, value);
        }

        public Brush TitleBackground
        {
            get => (Brush)GetValue(TitleBackgroundProperty);
            set => SetValue(TitleBackgroundProperty, value);
        }

        /// <summary>The camera of the other projection takes the place, direction and up of the current one.</summary>
        private void OnOrthographicChanged()
        {
            var current = Camera;
            ProjectionCamera camera = Orthographic
                ? new OrthographicCamera { Width = 10 }
                : (ProjectionCamera)new PerspectiveCamera { FieldOfView = 45 };
            camera.Position = current.Position;
            camera.LookDirection = current.LookDirection;
            camera.UpDirection = current.UpDirection;
            viewport.Camera = camera;
        }
    }
}
