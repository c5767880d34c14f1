/*
 * Wraps a native signal-stimulus rule. It holds a stimulus kind, a signal level, and start, stop
 * and period times as doubles, and it can export the stimulus to a file. Construction creates the
 * native implementation and then initialises it, either without arguments or from an
 * IPCBDM_Primitive. Each property passes through a private GetState_ or SetState_ helper to the
 * typed Implementation. No check in this class requires StartTime to precede StopTime or
 * PeriodTime to be positive.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Represents the Signal Stimulus Rule
    /// </summary>
    public class SignalStimulus :Rule
    {
        /// <summary>
        /// Initialize a new SignalStimulus instance
        /// </summary>
        public SignalStimulus() : base(false, false)
        {
            // Implementation reads the field set by this step, so InitAfterCreation on the next
            // line would throw NullReferenceException if the order were swapped.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
    
        /// <summary>
        /// Constructor to initialize new Signal Stimulus rule instance using an IPCBDM_Primitive object from the Native object
        /// </summary>
        /// 
        /// <param name="aDMPrimitive">
        /// The Native Object
        /// </param>
        public SignalStimulus(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
    
        protected SignalStimulus(bool dummy1, bool dummy2) : base(false, false)
        {
        }
    
        /// <summary>
        /// Returns an instance from the protected constructor, which neither creates nor
        /// initialises a native implementation in this class.
        /// </summary>
        internal static SignalStimulus CreateDefault()
        {
            return new SignalStimulus(false, false);
        }
    
        /// <summary>
        /// The ten helpers below map one-to-one onto the five public properties, and only those
        /// properties call them.
        /// </summary>
        private RT_PCB.TStimulusType GetState_Kind()
        {
            return Implementation.GetState_Kind();
        }
    
        private RT_PCB.TSignalLevel GetState_Level()
        {
            return Implementation.GetState_Level();
        }
    
        private double GetState_PeriodTime()
        {
            return Implementation.GetState_PeriodTime();
        }
    
        private double GetState_StartTime()
        {
            return Implementation.GetState_StartTime();
        }
    
        private double GetState_StopTime()
        {
            return Implementation.GetState_StopTime();
        }
    
        private void SetState_Kind(RT_PCB.TStimulusType aValue)
        {
            Implementation.SetState_Kind(aValue);
        }
    
        private void SetState_Level(RT_PCB.TSignalLevel aValue)
        {
            Implementation.SetState_Level(aValue);
        }
    
        private void SetState_PeriodTime(double aValue)
        {
            Implementation.SetState_PeriodTime(aValue);
        }
    
        private void SetState_StartTime(double aValue)
        {
            Implementation.SetState_StartTime(aValue);
        }
    
        private void SetState_StopTime(double aValue)
        {
            Implementation.SetState_StopTime(aValue);
        }
    
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateSignalStimulusImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
    
        /// <summary>
        /// The filename is forwarded untouched. This class does not check the path and does not
        /// catch failures from the write.
        /// </summary>
        public void Export_ToStmFile(string aFilename)
        {
            Implementation.Export_ToStmFile(aFilename);
        }
    
        public RT_PCB.TStimulusType Kind
        {
            get { return GetState_Kind(); }
            set { SetState_Kind(value); }
        }
    
        public RT_PCB.TSignalLevel Level
        {
            get { return GetState_Level(); }
            set { SetState_Level(value); }
        }
    
        /// <summary>
        /// The three times are separate properties, so a caller changing a time window sets them
        /// one at a time. Each setter is its own call to the implementation.
        /// </summary>
        public double StartTime
        {
            get { return GetState_StartTime(); }
            set { SetState_StartTime(value); }
        }
    
        public double StopTime
        {
            get { return GetState_StopTime(); }
            set { SetState_StopTime(value); }
        }
    
        public double PeriodTime
        {
            get { return GetState_PeriodTime(); }
            set { SetState_PeriodTime(value); }
        }
        /// <summary>
        /// Typed view of the inherited field, cast on every access; a field holding an object of
        /// another type throws InvalidCastException.
        /// </summary>
        internal new Rule_SignalStimulus_intf.ISignalStimulusImplementation Implementation => (Rule_SignalStimulus_intf.ISignalStimulusImplementation)implementation;
    }
}
