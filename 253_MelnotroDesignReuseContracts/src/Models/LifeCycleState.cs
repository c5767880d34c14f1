/*
 * Adapts a server life-cycle state to the contract by copying its GUID, its HRID as the name, its
 * text colour and its visibility once, at construction.
 */
using System;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using Rt_EDMS;

namespace Melnotro.DesignReuse.Contracts.Models
{
    public class LifeCycleState : ILifeCycleState
    {
        public LifeCycleState(IULB_LifeCycleState lifeCycleState)
        {
            Guid = lifeCycleState.GetGUID();
            Name = lifeCycleState.GetHRID();
            // The colour text is parsed as hexadecimal, so "FF0000" becomes 16711680; text that is
            // not valid hex throws a FormatException.
            Color = Convert.ToUInt32(lifeCycleState.GetTextColor(), fromBase: 16);
            IsHidden = !lifeCycleState.GetIsVisible();
        }
        
        public string Guid { get; }
        
        public string Name { get; }
        
        public uint Color { get; }
        
        public bool IsHidden { get; }
    }
}
