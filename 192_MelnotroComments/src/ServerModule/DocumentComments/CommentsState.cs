/*
 * Two-value states for local document comments: loaded or unloaded, and outdated or actual.
 */
using Melnotro.Comments.ListViewControl;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Model.EventArgs;

namespace Melnotro.Comments.ServerModule.DocumentComments;

internal enum LocalDocumentCommentsState
{
    Unloaded,

    Loaded
}

internal enum CommentsState
{
    Outdated,

    Actual
}
