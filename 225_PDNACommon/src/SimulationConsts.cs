namespace PDNA.Common
{
    /// <summary>
    /// General static values used by this application.
    /// </summary>
    /// <remarks>
    /// Used to avoid hardcoding these values at different locations in the application
    /// and for quick easy access to values in Visual Studio debugger.
    /// </remarks>
    public class SimulationConsts
    {
        /// <summary>
        /// When simulating, the VRterm voltage is guessed and iterated till guess converges.
        /// This value indicates when the limit is reached.
        /// </summary>
        public static readonly double VRMIterationChangeRatioLimit = 0.001;

        /// <summary>
        /// Simulation uses pin resistance in several places to eliminate simulation infinities.
        /// When solving thermal contacts with starting resistance=0, first the current throught given thermal contact is calculated
        /// and then the heatflow.
        /// This value should be the smallest resistance used in tests to avoid infinities. 
        /// However, this value should not be too small so it doesn't slow simulation down.
        /// </summary>
        public static readonly double MinRpin = 0.001;

        /// <summary>
        /// Minimu voltage that is included. When voltage absolute value is smaller than this, it is kinda assumed that it is 0.
        /// This is just simulation speedup because graphs does not support more than 20 orders.
        /// </summary>
        public static readonly double MinAbsVoltageValue = 0.0001;

        /// <summary>
        /// Minimu current that is included. When current absolute value is smaller than this, it is kinda assumed that it is 0.
        /// This is just simulation speedup because graphs does not support more than 20 orders.
        /// </summary>
        public static readonly double MinAbsCurrentValue = 0.0001;

        /// <summary>
        /// Minimu absolute resistance that is included. Anything smaller than that is assumed to be on superconductive state.
        /// This is just simulation speedup because graphs does not support more than 20 orders.
        /// </summary>
        public static readonly double MinAbsResistanceValue = 0.0001;

        /// <summary>
        /// Since SELVENO supports Ohm resistance (and some other physics calculations can be done) using voltage power source (instead of current)
        /// The galvatonic loops cannot be used anymore simulation becomes singular. 
        /// We cannot handle the superconductive state special since it is practically included in galvatonic loops
        /// Resistance values that would be smaller than actual resistance are transformed to 
        /// these value for SELVENO.
        /// </summary>
        public static readonly double SELVENOResistanceValue = 1e-9;
    }
}
