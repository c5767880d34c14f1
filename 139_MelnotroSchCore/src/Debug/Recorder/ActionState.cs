/*
 * Records an operation name, its object ids and an optional accumulated move offset, and
 * serializes them as "name#ids" or "name#ids#x#y".
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Core.Debug.Recorder
{
    public class ActionState
    {
        private readonly string operationName;
        private readonly string objectIds;
        private int? offX;
        private int? offY;

        public const int CoordinateMultiplication = 10000;

        public ActionState(string operationName, string objectIds)
        {
            this.operationName = operationName;
            this.objectIds = objectIds;
        }

        /// <summary>
        /// Offsets accumulate across calls, starting from zero on the first move.
        /// </summary>
        public void Move(int x, int y)
        {
            offX = offX.GetValueOrDefault() + x;
            offY = offY.GetValueOrDefault() + y;
        }

        /// <summary>
        /// Offsets are written only after Move was called and are divided by
        /// CoordinateMultiplication with integer division, e.g. offX 25000 gives "2" and -15000
        /// gives "-1".
        /// </summary>
        public virtual string Serialize()
        {
            var list = new List<string> { objectIds };
            if (offX != null)
            {
                list.Add((offX / CoordinateMultiplication).ToString());
            }

            if (offY != null)
            {
                list.Add((offY / CoordinateMultiplication).ToString());
            }

            return operationName + "#" + string.Join("#", list);
        }
    }
}
