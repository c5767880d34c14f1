/*
 * Holds immutable export settings: the IPC-2581 revision, the unit system, a decimal precision and
 * a support flag, all fixed at construction. Precision goes through a setter that clamps it to the
 * range 0 to 15, so every instance holds a usable digit count.
 */
using Melnotro.Collaboration;

namespace Melnotro.Collaboration.Configuration
{
    public class Configuration
    {
        #region Private consts

        private const int MinPointPrecision = 0;
        private const int MaxPointPrecision = 15;

        #endregion

        #region Private fields

        private int floatingPointPrecision;

        #endregion

        #region Constructors

        public Configuration(IPC2581Version version, EDimensionStyle dimensionStyle, int precision, bool isWiseSupport)
        {
            Version = version;
            MeasurementSystem = dimensionStyle;
            FloatingPointPrecision = precision;
            IsWiseSupport = isWiseSupport;
        }

        #endregion

        #region Public static properties

        /// <summary>
        /// Builds a new instance on each access: revision B, metric units, six digits and the flag
        /// off.
        /// </summary>
        public static Configuration Defaults => new Configuration(IPC2581Version.B, EDimensionStyle.Metric, 6, false);

        #endregion

        #region Public properties
        
        public IPC2581Version Version { get; private set; }

        public EDimensionStyle MeasurementSystem { get; private set; }

        public int FloatingPointPrecision
        {
            get { return floatingPointPrecision; }
            private set { floatingPointPrecision = GetValidPointPrecision(value); }
        }

        public bool IsWiseSupport { get; private set; }

        #endregion

        #region Private methods

        /// <summary>
        /// Clamps out-of-range input instead of rejecting it: 20 becomes 15, -3 becomes 0, and 6
        /// stays 6.
        /// </summary>
        private int GetValidPointPrecision(int value)
        {
            if (value > MaxPointPrecision)
            {
                return MaxPointPrecision;
            }
            if (value < 0)
            {
                return 0;
            }
            return value;
        }

        #endregion

        #region Public nested classes

        /// <summary>
        /// B is declared first, so it is the enum's zero value and the default for any
        /// uninitialized field of this type.
        /// </summary>
        public enum IPC2581Version
        {
            B,
            A
        }

        #endregion
    }
}
