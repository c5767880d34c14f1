/*
 * Produces an obstacle map for a document plus its pending edits. It builds the map from the
 * document's current objects, then replays each change as a removal of the old object and an
 * addition of the new one.
 */
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;

namespace Melnotro.Sch.Layer2Base.Router
{
    public sealed class ObstacleBuilder
    {
        /// <summary>
        /// Create a new obstacle based on source documents including all changes.
        /// </summary>
        /// <param name="document">Source document</param>
        /// <param name="changes">Changes in source document</param>
        /// <returns>Plane creation result</returns>
        public Obstacle Build(ILayer2Document document, IEnumerable<IChange> changes)
        {
            Obstacle obstacle = Obstacle.Build(document);
            foreach (var change in changes)
            {
                ILayer2PlaceableObject orgObject = null;
                ILayer2PlaceableObject newObject = null;

                // A change whose original or new object exists but is not placeable is skipped
                // entirely, so neither half of it is applied.
                if (!(change.OrgObject is null)
                    && (orgObject = change.OrgObject as ILayer2PlaceableObject) is null)
                {
                    continue;
                }

                if (!(change.NewObject is null)
                    && (newObject = change.NewObject as ILayer2PlaceableObject) is null)
                {
                    continue;
                }

                // Removal runs before addition, so a change that is neither added nor deleted
                // first clears the old footprint and then adds the new one.
                if (!change.IsAdded)
                {
                    obstacle.Remove(orgObject);
                }

                if (!change.IsDeleted)
                {
                    obstacle.Add(newObject);
                }
            }

            return obstacle;
        }
    }
}
