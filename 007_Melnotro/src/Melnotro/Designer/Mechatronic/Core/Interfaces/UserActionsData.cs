/*
 * Mutable bundle of state passed to user-action operations. It holds the indication context, the
 * server environment, the latest repository design with its timestamp, the current design, string
 * parameters, detected changes, and two string lookup tables. Several members are typed dynamic,
 * so their shape is checked only at run time.
 */
using System;
using System.Collections.Generic;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;

namespace Melnotro.Designer.Mechatronic.Core.Interfaces
{
    public class UserActionsData
    {
        public IndicationContext CurrentIndicationBoardContext { get; set; }
        public ServerEnvironment Environment { get; set; }
        /// <summary>
        /// Dynamic, so any member access on it is resolved at run time;
        /// LatestDesignFromRepoTimeStamp is stored beside it.
        /// </summary>
        public dynamic LatestDesignFromRepo { get; set; }
        public DateTime LatestDesignFromRepoTimeStamp { get; set; }
        public dynamic CurrentDesign { get; set; }
        public Dictionary<string,string> Parameters { get; set; }
        public List<DesignChangeItemsViewModel> Changes { get; set; }
        /// <summary>Key is instanceID + variant</summary>
        public Dictionary<string,string> DefinedMbaPcbPaths { get; set; }
        /// <summary>Key is ProjectPath + PcbInstanceID</summary>
        public Dictionary<string,string> DefinedPcbVariants { get; set; }
        public dynamic ChangesApplierCallback { get; set; }
    } 
}
