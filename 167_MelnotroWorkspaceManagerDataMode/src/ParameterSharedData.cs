using System;
using RT_Workspace;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ParameterSharedData : ConnectiveSharedData
    {
        /// <summary>
        /// Bit flags that can be combined, for example AllowLibrarySynchronize | IsVisible = 0x11.
        /// </summary>
        [Flags]
        public enum ParameterFlag
        {
            /// <summary>
            ///  Parameter changes are propagated to the source part 
            /// </summary>
            AllowLibrarySynchronize = 0x01,

            /// <summary>
            /// Parameter changes are propagated from the source part
            /// </summary>
            AllowDatabaseSynchronize = 0x02,

            /// <summary>
            /// Parameter position type, either automatically generated or user specified
            /// </summary>
            Autoposition = 0x04,

            /// <summary>
            /// Virtual parameter - used only locally, not saved/propagated
            /// </summary>
            VirtualParameter = 0x08,

            /// <summary>
            /// Is parameter visible?
            /// </summary>
            IsVisible = 0x10
        }

        public string Name { get; set; }

        public string Value { get; set; }
        
        public string ConfigurationName { get; set; }

        public string RawText { get; set; }

        public string UniqueId { get; set; }

        public string Description { get; set; }

        public TParameterKind Kind { get; set; }

        public ParameterFlag Flags { get; set; }

        public string NewName { get; set; }

        public string NewValue { get; set; }

        /// <summary>
        /// The source must be ParameterSharedData. Every property, including the pending NewName
        /// and NewValue, is copied so an unshared copy matches the source.
        /// </summary>
        public override void AssignFrom(SharedData source)
        {
            ParameterSharedData sourceMessage = (ParameterSharedData) source;
            base.AssignFrom(source);

            
            Name = sourceMessage.Name;
            ConfigurationName = sourceMessage.ConfigurationName;
            Value = sourceMessage.Value;
            UniqueId = sourceMessage.UniqueId;
            Description = sourceMessage.Description;
            NewName = sourceMessage.NewName;
            NewValue = sourceMessage.NewValue;
            RawText = sourceMessage.RawText;

            Kind = sourceMessage.Kind;

            Flags = sourceMessage.Flags;
        }
    }
    
    
}
