/*
 * Builds an obstacle map for a whole document. The document supplies a factory, and the factory
 * makes the concrete Obstacle. Each placeable object is visited by a factory-made visitor that
 * feeds its obstacle points into the shared ObstacleCollection through an add action. Subclasses
 * define how one object is added or removed, so later edits can update the map without a rebuild.
 */
using System;
using System.Diagnostics;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using NLog;

namespace Melnotro.Sch.Layer2Base.Router
{
    public abstract class Obstacle
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        protected IDataProviderBase DataProvider { get; }
        public ObstacleCollection Obstacles { get; }

        protected Obstacle(IDataProviderBase dataProvider)
        {
            Obstacles = new ObstacleCollection();
            DataProvider = dataProvider;
        }

        public abstract void Add(ILayer2PlaceableObject l2PlaceableObject);

        protected abstract Action<int, int, int> GetAddAction(ILayer2PlaceableObject l2PlaceableObject, ObstacleCollection obstacle);

        public static Obstacle Build(ILayer2Document document)
        {
            Stopwatch totalBuild = Stopwatch.StartNew();
            var factory = document.CreateObstaclesFactory();
            Obstacle obstacle = factory.CreateObstacle();

            foreach (ILayer2PlaceableObject obj in document.GetObjectsBase())
            {
                // A fresh visitor is made per object because the add action is obtained for that
                // specific object and the shared collection.
                obj.Accept(factory.CreateObstacleBuilderVisitor(obstacle.GetAddAction(obj, obstacle.Obstacles)));
            }

            Logger.Info("Obstacle build: : {0} ms", (int)totalBuild.ElapsedMilliseconds);

            return obstacle;
        }

        public abstract void Remove(ILayer2PlaceableObject l2PlaceableObject);

        protected abstract Action<int, int, int> GetRemoveAction(ILayer2PlaceableObject l2PlaceableObject, ObstacleCollection obstacle);
    }
}
