/*
 * Plain holders for per-pin simulation values. A pin result pairs a pin with its voltage and
 * current, and the virtual variant also records its component model. A detail row ties one pin
 * result to its owning component result and a terminal label.
 */
using PDNA.DataModel;

namespace PDNA.DataModel
{
    public class PinDetailResult
    {
        public CompPinResult CompPinResult { get; private set; }
        public string Terminal { get; private set; }
        public PinObjectResult PinResult { get; set; }

        public PinDetailResult(CompPinResult compPinResult, string terminal, PinObjectResult pinResult)
        {
            CompPinResult = compPinResult;
            Terminal = terminal;
            PinResult = pinResult;
        }
    }

    public class SourcePinDetailResult : PinDetailResult
    {
        public bool IsPassCritieria { get; private set; }

        public double GetMaxPinCurrentCriteria()
        {
            return ((SourceResult)CompPinResult).GetMaxPinCurrentCriteria();
        }

        public SourcePinDetailResult(SourceResult sourceResult, string terminal, PinObjectResult pinResult)
            : base(sourceResult, terminal, pinResult)
        {
            // The verdict is fixed here, comparing the signed current with the owning source's
            // per-pin limit. A zero limit passes, and a current equal to the limit passes. Later
            // edits to PinResult do not update it.
            IsPassCritieria = GetMaxPinCurrentCriteria() != 0 ? pinResult.Current <= GetMaxPinCurrentCriteria() : true;
        }

    }

    public class PinObjectResult
    {
        public PinObject Pin { get; private set; }
        public double Voltage { get; set; }
        public double Current { get; set; }

        public PinObjectResult(PinObject pin, double voltage, double current)
        {
            Pin = pin;
            Voltage = voltage;
            Current = current;
        }

    }

    public class VirtualPinResult : PinObjectResult
    {
        public CompPinModel PinModel { get; private set; }


        public VirtualPinResult(CompPinModel model, PinObject pin, double voltage, double current) : base(pin, voltage, current)
        {
            PinModel = model;
        }
    }
}
