using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools
{
    /// <summary>
    /// A part of what a drawing tool knows of its surroundings (the mouse, the host under it, the
    /// document's editing); it updates itself from the sources it registered a handler for.
    /// </summary>
    public abstract class DrawingToolContextBase
    {
        private readonly List<KeyValuePair<Type, Action<object>>> sourceHandlers = new List<KeyValuePair<Type, Action<object>>>();

        protected void RegisterSourceHandler<TSource>(Action<TSource> handler)
        {
            sourceHandlers.Add(new KeyValuePair<Type, Action<object>>(typeof(TSource), source => handler((TSource)source)));
        }

        /// <summary>
        /// Hands the source to each handler registered for its type; other sources change nothing.
        /// </summary>
        internal void Update(object source)
        {
            foreach (var sourceHandler in sourceHandlers.Where(h => h.Key.IsInstanceOfType(source)))
            {
                sourceHandler.Value(source);
            }
        }
    }

    /// <summary>
    /// The contexts a drawing tool and its behaviours read, one of each kind, updated together.
    /// </summary>
    public class DrawingToolContext
    {
        private readonly List<DrawingToolContextBase> contexts;

        public DrawingToolContext(params DrawingToolContextBase[] contexts)
        {
            this.contexts = contexts.ToList();
        }

        /// <summary>
        /// Null when the tool has no context of the kind.
        /// </summary>
        public T Get<T>() where T : DrawingToolContextBase => contexts.OfType<T>().FirstOrDefault();

        public bool Has<T>() where T : DrawingToolContextBase => contexts.OfType<T>().Any();

        /// <summary>
        /// Every context takes what it needs from the source (hit-test results, a host given
        /// directly, the document's user interface).
        /// </summary>
        public void UpdateContexts(object source)
        {
            foreach (var context in contexts)
            {
                context.Update(source);
            }
        }
    }
}
