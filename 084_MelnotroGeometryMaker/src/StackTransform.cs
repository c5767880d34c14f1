/*
 * Composes a list of IDrawTransform instances into one. Every operation runs through the list from
 * the most recently added entry back to the first, so the first transform added is applied last.
 * Push adds a transform for a scope that ends in LIFO order through the object it returns; Add
 * appends permanently. With no entries, every method returns its input unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.GeometryMaker
{
    public class StackTransform : IDrawTransform
    {
        List<IDrawTransform> transforms = new List<IDrawTransform>();

        public double ReverseZoom(double value)
        {
            var val = value;
            // e.g. with a world zoom added first and a scale pushed after it, the pushed scale
            // acts on the value first and the world zoom acts last.
            for (int i = transforms.Count - 1; i >= 0; i--)
            {
                val = transforms[i].ReverseZoom(val);
            }
            return val;
        }

        public double ApplyZoom(double value)
        {
            var val = value;
            for (int i = transforms.Count - 1; i >= 0; i--)
            {
                val = transforms[i].ApplyZoom(val);
            }
            return val;
        }

        public Point ApplyCoord(double x, double y)
        {
            var ax = x;
            var ay = y;
            ApplyCoordXY(ref ax, ref ay);
            return new Point(ax, ay);
        }

        public void ApplyCoordXY(ref double x, ref double y)
        {
            for (int i = transforms.Count - 1; i >= 0; i--)
            {
                transforms[i].ApplyCoordXY(ref x, ref y);
            }
        }
        
        public Point ApplyCoord(Point point)
        {
            var x = point.X;
            var y = point.Y;
            ApplyCoordXY(ref x, ref y);
            return new Point(x, y);
        }

        /// <summary>
        /// The callback given to the returned object removes whatever entry is last at that moment,
        /// so scopes must end in the reverse order of their Push calls.
        /// </summary>
        public IDisposable Push(IDrawTransform transform)
        {
            transforms.Add(transform);
            var eventDisposable = new EventDisposible(() =>
            {
                transforms.RemoveAt(transforms.Count - 1);
            });
            return eventDisposable;
        }

        public void Add(IDrawTransform transform)
        {
            transforms.Add(transform);
        }

        public void ApplyRotation(ref double angle)
        {
            for (int i = transforms.Count - 1; i >= 0; i--)
            {
                transforms[i].ApplyRotation(ref angle);
            }
        }

        public void ApplyArcRotation(ref double startAngle, ref double endAngle)
        {
            for (int i = transforms.Count - 1; i >= 0; i--)
            {
                transforms[i].ApplyArcRotation(ref startAngle, ref endAngle);
            }
        }

        public bool Empty { get { return transforms.Count == 0; } }
    }
}
