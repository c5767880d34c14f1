/*
 * COM-visible adapter that handles text messages by passing each message string to a delegate
 * supplied at construction and returning that delegate's Boolean result.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable ME01 // This file was not formatted with 'dotnet r# cleanup'

namespace Melnotro.Comments.ServerModule.NotificationHandlers {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class CommentTextMessageHandler : Rt_EDMS.IEDMS_TextMessageHandler
    {
        readonly Func<String,Boolean> handler;
        
        public CommentTextMessageHandler(Func<String,Boolean> handler)
        {
            this.handler = handler;
        }
        
        /// <summary>
        /// The message arrives as a BSTR and the result goes back as a one-byte Boolean. If the
        /// handler is null, the null result fails the cast and throws.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public Boolean HandleMessage([In][MarshalAs(UnmanagedType.BStr)] String msg)
        {
            return (Boolean)this.handler?.Invoke(msg);
        }
    }
}
