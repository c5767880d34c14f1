#nullable enable

using System.Linq;
using SCHInterfaces;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Verification
{
    /// <summary>
    /// Warning for one component check. Designator and comment are taken from the first message
    /// only.
    /// </summary>
    public class ComponentCheckWarning : IVerificationWarning
    {
        public ComponentCheckWarning(ISchDocument schDocument, ComponentCheckType componentCheckType,
            Messenger.Messages messages, RT_Workspace.IComponent component)
        {
            SchDocument = schDocument;
            CheckType = componentCheckType;
            Messages = messages;
            Count = messages.Count;
            // An empty message list leaves Designator and Comment null while Count is 0.
            Designator = messages.FirstOrDefault()?.ElemName;
            Comment = messages.FirstOrDefault()?.Comment;
            Component = component;
        }

        /// <summary>
        /// Schematic document.
        /// </summary>
        public ISchDocument SchDocument { get; }

        /// <summary>
        /// Type of verification.
        /// </summary>
        public ComponentCheckType CheckType { get; }

        /// <summary>
        /// Collection of messages related to the warning.
        /// </summary>
        public Messenger.Messages Messages { get; }

        /// <summary>
        /// Total messages counter.
        /// </summary>
        public int Count { get; }

        /// <summary>
        /// Component designator.
        /// </summary>
        public string? Designator { get; }

        /// <summary>
        /// Component comment.
        /// </summary>
        public string? Comment { get; }

        /// <summary>
        /// Component.
        /// </summary>
        public RT_Workspace.IComponent? Component { get; }
    }
}
