/*
 * Obtains the comment service from the client's "Comments" server module. If the module is not
 * loaded, it is started once, and InvalidOperationException is thrown when it still cannot be
 * found.
 */
using System;
using Rt_Comments.Interfaces;

namespace Melnotro.ActiveBOM.Server.Comments;

public static class CommentsUtils
{
    public static ICommentService GetCommentsService()
    {
        var serverModule = DXP.GlobalVars.Client.GetServerModuleByName("Comments");
        if(serverModule == null)
        {
            DXP.GlobalVars.Client.StartServer("Comments");
            serverModule = DXP.GlobalVars.Client.GetServerModuleByName("Comments");            
        }

        if (serverModule == null)
            throw new InvalidOperationException("Can't obtain 'Comments' server module by its name.");

        // The module is cast directly, so a module of another type fails with
        // InvalidCastException.
        ICommentServerModule commentService = (ICommentServerModule)serverModule;
        return commentService.GetCommentService();
    }
}
