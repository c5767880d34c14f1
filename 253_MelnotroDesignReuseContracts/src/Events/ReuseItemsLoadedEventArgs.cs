/*
 * Event data saying whether local or server reuse items finished loading. The private constructor
 * limits instances to the two factory methods, one for each ReuseItemsType value.
 */
using System;

namespace Melnotro.DesignReuse.Contracts.Events
{
    public enum ReuseItemsType
    {
        Local,
        Server
    }
    
    public class ReuseItemsLoadedEventArgs : EventArgs 
    {
        private ReuseItemsLoadedEventArgs(ReuseItemsType type)
        {
            Type = type;
        }

        public ReuseItemsType Type { get; }

        public static ReuseItemsLoadedEventArgs CreateLocalItemsArgs()
        {
            return new ReuseItemsLoadedEventArgs(ReuseItemsType.Local);
        }

        public static ReuseItemsLoadedEventArgs CreateServerItemsArgs()
        {
            return new ReuseItemsLoadedEventArgs(ReuseItemsType.Server);
        }
    }
}
