/*
 * Runs a path search and returns its result object.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection
{
    public interface IPathFinder
    {
        PathFindResult FindPath();
    }
}
