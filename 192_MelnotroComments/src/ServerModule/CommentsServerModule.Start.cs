using System;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Autofac;
using RT_ClientServerInterface;

namespace Melnotro.Comments.ServerModule;

/// <summary>
/// The module's start, which its file lacks (the plug-in factory makes it with the host's client):
/// the container of its services, the comment service made when first asked for, the UI service,
/// and its panel (Comments) registered with the host.
/// </summary>
public partial class CommentsServerModule
{
    public CommentsServerModule(IClient client)
        : base(client, "Comments")
    {
        this.client = client;
        container = Bootstrapper.Build();
        interactionServiceFactory = new Lazy<ICommentServiceInternal>(GetCommentProvider);
        connectionsProvider = new Lazy<IUserConnectionsProvider>(() => container.Resolve<IUserConnectionsProvider>());
        commentUIService = container.Resolve<ICommentUIService>();
        InitServerView();
    }
}
