/*
 * Holds the switches for automatic class generation on a document: component classes, rooms for
 * new classes, net class scope and class clusters. The constructor applies the defaults from
 * ResetToDefaultState, CopyTo copies every option onto another instance, and DoCreateAdapter wraps
 * the object in its adapter.
 */
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocClassGenerationOptions : AbstractObject
    {
        /// <summary>
        /// Component Class Auto
        /// </summary>
        public bool CompClassAutoEnabled { get; set; }

        /// <summary>
        /// Automatically create a Room for each new class
        /// </summary>
        public bool CompClassAutoRoomEnabled { get; set; }

        public RT_Workspace.TDocAutoNetClassScope NetClassAutoScope { get; set; }

        public bool GenerateClassCluster { get; set; }

        public DocClassGenerationOptions() : base(null)
        {
            this.ResetToDefaultState();
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new DocumentClassGenerationOptionsAdapter(this);
        }

        public void ResetToDefaultState()
        {
            // Defaults: component classes on, rooms off, net class scope set to all, cluster
            // generation off.
            this.CompClassAutoEnabled = true;
            this.CompClassAutoRoomEnabled = false;
            this.NetClassAutoScope = RT_Workspace.TDocAutoNetClassScope.eDocAutoNetClassScope_All;
            this.GenerateClassCluster = false;
        }

        public void CopyTo(DocClassGenerationOptions aToOptions)
        {
            // A null target is ignored; otherwise all four options are overwritten on the target.
            if (aToOptions == null)
            {
                return;
            }

            aToOptions.CompClassAutoEnabled = this.CompClassAutoEnabled;
            aToOptions.CompClassAutoRoomEnabled = this.CompClassAutoRoomEnabled;
            aToOptions.NetClassAutoScope = this.NetClassAutoScope;
            aToOptions.GenerateClassCluster = this.GenerateClassCluster;
        }

    }
}
