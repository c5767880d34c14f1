// Stand-in for the Melmedex EDB library: the data of a padstack definition; here its hole, as
// set and read back.
using System.Collections.Generic;
using Melmedex.Ansoft.Edb.Utility;

namespace Melmedex.Ansoft.Edb.Definition
{
    public class PadstackDefData
    {
        private PadGeometryType holeType = PadGeometryType.NoGeometry;
        private IList<Value> holeParameters = new List<Value>();
        private Value holeOffsetX = new Value("0");
        private Value holeOffsetY = new Value("0");
        private Value holeRotation = new Value("0");

        public static PadstackDefData Create() => new PadstackDefData();

        public void SetHoleParameters(PadGeometryType type, IList<Value> parameters, Value offsetX, Value offsetY, Value rotation)
        {
            holeType = type;
            holeParameters = new List<Value>(parameters);
            holeOffsetX = offsetX;
            holeOffsetY = offsetY;
            holeRotation = rotation;
        }

        public bool GetHoleParametersValue(out PadGeometryType type, out IList<Value> parameters, out Value offsetX, out Value offsetY, out Value rotation)
        {
            type = holeType;
            parameters = new List<Value>(holeParameters);
            offsetX = holeOffsetX;
            offsetY = holeOffsetY;
            rotation = holeRotation;
            return holeType != PadGeometryType.NoGeometry;
        }
    }
}
