/*
 * An excessive current density violation that is not tied to a via. It is a plain settable record
 * of layer, X/Y/Z position, actual density and allowed maximum, labelled with the localized
 * excessive-current-density text. Nothing here compares the two densities; the caller fills in
 * every value.
 */
namespace PDNAnalyzer.DataModel.Violations
{
    using Contracts.DataModel;

    using Properties;

    internal class NonViaViolation : PDNAViolation, INonViaViolation
    {
        /// <inheridoc />
        public override string ViolationType
        {
            get
            {
                return Resources.Violation_ExcessiveCurrentDensity;
            }
        }

        /// <inheridoc />
        public string Layer
        {
            get;
            set;
        }

        /// <inheridoc />
        public double X
        {
            get;
            set;
        }

        /// <inheridoc />
        public double Y
        {
            get;
            set;
        }

        /// <inheridoc />
        public double Z
        {
            get;
            set;
        }

        /// <inheridoc />
        public double ActualCurrentDensity
        {
            get;
            set;
        }

        /// <inheridoc />
        public double MaxCurrentDensity
        {
            get;
            set;
        }
    }
}
