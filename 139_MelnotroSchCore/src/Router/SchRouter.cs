/*
 * Adapts the base router to the schematic model. Change queries go to the model edit handler,
 * filtered to Connection or PartBase objects. Removing a connection's obstacles also removes its
 * net labels and directive objects. A shared id set, supplied by the caller, makes sure each such
 * object is looked up and removed at most once for as long as that set is reused.
 */
using System;
using System.Collections.Generic;

using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Layer2Base.Router;

namespace Melnotro.Sch.Core.Router
{
    public sealed class SchRouter : Melnotro.Sch.Layer2Base.Router.Router
    {
        /// <summary>
        /// The constructor only accepts a ModelEditHandler, so this recast of the base handler
        /// matches what was passed in.
        /// </summary>
        private ModelEditHandler EditHandler
        {
            get { return base.EditHandler as ModelEditHandler; }
        }

        public SchRouter(IRouteCanvas canvas, ModelEditHandler editHandler)
             : base(canvas, editHandler)
        {
        }

        protected override IEnumerable<IChange> GetConnectionChanges(Func<IChange, bool> predicate)
        {
            return GetChanges<Connection>(predicate);
        }

        protected override IEnumerable<IChange> GetPartBaseChanges(Func<IChange, bool> predicate)
        {
            return GetChanges<PartBase>(predicate);
        }

        protected override void RemoveFromObstaclesObjects(Obstacle obstacles, ILayer2Connection connection, HashSet<Layer2Id> managedObstacleObjects)
        {
            foreach (Layer2Id layer2IdNetLabels in connection.GetNetLabelsIds())
            {
                // Add returns false for an id already in the set, so a label shared by several
                // connections is removed once. The id stays recorded even if the lookup finds no
                // NetLabel.
                if (managedObstacleObjects.Add(layer2IdNetLabels))
                {
                    NetLabel netLabel = EditHandler.GetLayer2ObjectR(layer2IdNetLabels) as NetLabel;

                    // This null test skips ids whose object is missing or is not a NetLabel.
                    if (netLabel is object)
                    {
                        obstacles.Remove(netLabel);
                    }
                }
            }

            // The same set is used for directives, so an id already handled as a label is skipped
            // here too.
            foreach (Layer2Id layer2IdDirectives in connection.GetDirectiveObjectsIds())
            {
                if (managedObstacleObjects.Add(layer2IdDirectives))
                {
                    DirectiveObject directiveObject = EditHandler.GetLayer2ObjectR(layer2IdDirectives) as DirectiveObject;

                    if (directiveObject is object)
                    {
                        obstacles.Remove(directiveObject);
                    }
                }
            }
        }

        /// <summary>
        /// T limits the query to SchematicObject subtypes, and the predicate is forwarded
        /// unchanged.
        /// </summary>
        private IEnumerable<IChange> GetChanges<T>(Func<IChange, bool> predicate) where T : SchematicObject
        {
            return EditHandler.GetChanges<T>(predicate);
        }
    }
}
