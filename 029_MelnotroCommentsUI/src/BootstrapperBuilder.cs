using Autofac;
using Autofac.Features.ResolveAnything;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Comments.UI.Utilities;
using Melnotro.Comments.UI.Views.CommentsLayer;
using Melnotro.Comments.UI.Views.CommentsLayer.Painters;

namespace Melnotro.Comments.UI
{
    /// <summary>
    /// Registers the comments UI with the plug-in's container: the UI service, the dialog factory and
    /// the comments layer with its painter (one each); the panel and dialog views and the view models
    /// they and the layer resolve are this assembly's classes, made when first asked for (a new one
    /// on each resolve), so none is loaded before it is shown.
    /// </summary>
    public class BootstrapperBuilder
    {
        public static void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CommentUIService>().As<ICommentUIService>().SingleInstance();
            builder.Register<IDialogFactory>(context => new DialogFactory(context.Resolve<ILifetimeScope>())).SingleInstance();
            builder.RegisterType<CommentsGraphicalLayer>().As<ICommentsGraphicalLayer>().SingleInstance();
            builder.RegisterType<GdiPainter>().As<IGraphicalLayerPainter>().SingleInstance();
            builder.RegisterSource(new AnyConcreteTypeNotAlreadyRegisteredSource(type => type.Assembly == typeof(BootstrapperBuilder).Assembly));
        }
    }
}
