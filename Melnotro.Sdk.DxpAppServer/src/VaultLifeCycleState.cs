/*
 * Wraps the vault service's lifecycle states in client objects and converts whole lists both ways.
 * Each wrapper keeps its service state as Data, and LifeCycleStateList hands back those same state
 * objects rather than copies.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultLifeCycleState : VaultObject<ALU_LifeCycleState>
    {
        public VaultLifeCycleState(ALU_LifeCycleState data) : base(data)
        {
        }

        public bool IsInitialState => Data.IsInitialState;

        public string LifeCycleStageGUID => Data.LifeCycleStageGUID;
    }

    public class VaultLifeCycleStateList : List<VaultLifeCycleState>
    {
        public VaultLifeCycleStateList()
        {
        }

        public VaultLifeCycleStateList(_ALU_LifeCycleStateList states)
        {
            // Wraps each service state in its given order; LINQ's Select throws when states is
            // null.
            AddRange(states.Select(s => new VaultLifeCycleState(s)));
        }

        /// <summary>The states' service objects.</summary>
        public _ALU_LifeCycleStateList LifeCycleStateList
        {
            get
            {
                // Builds a fresh list on every read, so adding to or removing from it leaves this
                // list's members unchanged.
                var list = new _ALU_LifeCycleStateList();
                list.AddRange(this.Select(s => s.Data));
                return list;
            }
        }
    }
}
