/*
 * Holds two optional values that a Pt carries through its Tarc property; both stay null until
 * assigned.
 */
namespace SDKImporter.Common.Geometry
{
    internal class Tarc
    {
        bool? mValue = null;
        double? mR = null;

        public bool? Value
        {
            get => mValue;
            set => mValue = value;
        }

        public double? R
        {
            get => mR;
            set => mR = value;
        }
    }
}
