/*
 * A serializable line segment between two board points. Clone goes through the virtual CloneCore,
 * so a derived type such as SplitLine gets back an instance of its own type.
 */
using System;
using System.Runtime.Serialization;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic
{
    [DataContract]
    public class BoardLine : ICloneable
    {
        public BoardLine(BoardPoint startPoint, BoardPoint endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        /// <summary>
        /// Takes over the other line's endpoint values as they are; the copy constructors of
        /// derived types call this first.
        /// </summary>
        protected BoardLine(BoardLine other)
        {
            StartPoint = other.StartPoint;
            EndPoint = other.EndPoint;
        }

        public BoardLine Clone()
        {
            return (BoardLine)CloneCore();
        }

        object ICloneable.Clone()
        {
            return CloneCore();
        }

        /// <summary>
        /// Derived classes override this with their own copy constructor so that both Clone paths
        /// keep the runtime type.
        /// </summary>
        protected virtual object CloneCore()
        {
            return new BoardLine(this);
        }

        [DataMember]
        public BoardPoint StartPoint { get; set; }
        [DataMember]
        public BoardPoint EndPoint { get; set; }

        /// <summary>
        /// Z is dropped to 0 in the midpoint.
        /// </summary>
        public BoardPoint MiddlePoint
        {
            get
            {
                return new BoardPoint((StartPoint.X + EndPoint.X) / 2, (StartPoint.Y + EndPoint.Y) / 2, 0);
            }
        }
        public int Length
        {
            get
            {
                // Z is ignored, and the cast truncates the result: endpoints (0,0) and (1,1) give
                // 1, not 1.41.
                return (int)Math.Sqrt(Math.Pow(StartPoint.X - EndPoint.X, 2) + Math.Pow(StartPoint.Y - EndPoint.Y, 2));
            }
        }

        /// <summary>
        /// Moves both endpoints in X, Y and Z; derived lines extend this to cover their own
        /// geometry.
        /// </summary>
        public virtual void Translate(BoardPoint translation)
        {
            StartPoint = BoardPoint.Translate(StartPoint, translation.X, translation.Y, translation.Z);
            EndPoint = BoardPoint.Translate(EndPoint, translation.X, translation.Y, translation.Z);
        }
    }
}
