/*
 * Wraps the document class-generation options in IDocumentClassGenerationOptions, forwarding
 * Get/Set pairs and a reset to the adapted DocClassGenerationOptions. Unlike most adapters here it
 * reaches the object by a direct cast of fAdaptedObject and overrides AdaptedObjectClassName.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using DXP;
    using RT_Workspace;
    using System;
    using WS_BasicDeclarations;
    using WS_Interfaces;

    internal class DocumentClassGenerationOptionsAdapter : BaseAdapter, IDocumentClassGenerationOptions
    {
        public DocumentClassGenerationOptionsAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        { }

        /// <summary>
        /// Reports a type name to the base adapter; it matches DocClassGenerationOptions, the type
        /// the AdaptedObject property casts to.
        /// </summary>
        protected override String AdaptedObjectClassName()
        {
            return "DocClassGenerationOptions";
        }

        /// <summary>
        /// Direct cast rather than GetAdaptedObject: an adapted object of another type throws
        /// InvalidCastException, and a null one raises NullReferenceException once a member is
        /// read.
        /// </summary>
        private DocClassGenerationOptions AdaptedObject => (DocClassGenerationOptions)fAdaptedObject;

        public System.Boolean GetCompClassAutoEnabled()
        {
            return AdaptedObject.CompClassAutoEnabled;
        }

        public System.Boolean GetCompClassAutoRoomEnabled()
        {
            return AdaptedObject.CompClassAutoRoomEnabled;
        }

        public System.Boolean GetGenerateClassCluster()
        {
            return AdaptedObject.GenerateClassCluster;
        }

        public RT_Workspace.TDocAutoNetClassScope GetNetClassAutoScope()
        {
            return AdaptedObject.NetClassAutoScope;
        }

        /// <summary>
        /// Delegates entirely to DocClassGenerationOptions.ResetToDefaultState; the adapter holds
        /// no copy of the values being reset.
        /// </summary>
        public void ResetToDefaultState()
        {
            AdaptedObject.ResetToDefaultState();
        }

        public void SetCompClassAutoEnabled(System.Boolean argValue)
        {
            AdaptedObject.CompClassAutoEnabled = argValue;
        }

        public void SetCompClassAutoRoomEnabled(System.Boolean argValue)
        {
            AdaptedObject.CompClassAutoRoomEnabled = argValue;
        }

        public void SetGenerateClassCluster(System.Boolean argValue)
        {
            AdaptedObject.GenerateClassCluster = argValue;
        }

        public void SetNetClassAutoScope(RT_Workspace.TDocAutoNetClassScope argValue)
        {
            AdaptedObject.NetClassAutoScope = argValue;
        }
    }
}
