/*
 * Holds the event payloads for output, progress and model-change notifications, a solver
 * exception, and a holder that pairs a pin model with an id kind and a number. Nullable
 * annotations are on, so the string properties may be null.
 */
#nullable enable
namespace PDNAnalyzer.Source_Code
{
    using System;
    using System.Diagnostics;

    public class OutputDataReceivedEventArgs : EventArgs
	{
		public string? Data { get; set; }

		public OutputDataReceivedEventArgs(string? data)
		{
			Data = data;
		}
	}

	public class ProgressChangedEventArgs :EventArgs 
    {
		public ProgressStatus Status { get; set; }
		public string? Message { get; set; }
		public int Percent { get; set; }

	}
    public class ModelChangedEventArgs : EventArgs
    {
        public ModelChangedType ChangeType { get; set; }
    }

    public class SolverException : Exception
    {
        public string? ErrorCode { get; set; }
        public string? ErrorMessage { get; set; }

        /// <summary>
        /// Gives the error code when it is not empty, then the message, then the real trace. For
        /// example, code "E1" with message "bad" yields "E1".
        /// </summary>
        override public string? StackTrace
        {
            get {
                if (string.IsNullOrEmpty(ErrorCode)==false)
                    return ErrorCode;
                if (string.IsNullOrEmpty(ErrorMessage)==false)
                    return ErrorMessage;
                return base.StackTrace;
            }
        }
        /// <summary>
        /// Passing code to the base sets Message to the code, not to errorMessage.
        /// </summary>
        public SolverException(string code, string errorMessage):base(code)
        {
            ErrorCode = code;
            ErrorMessage=errorMessage;
        }
    }

    public class VirtualCompId
    {
        public static readonly int InvalidId = -1;

        /// <summary>
        /// Private setters fix these values after construction.
        /// </summary>
        public PDNA.DataModel.CompPinModel Model { get; private set; }
        public VirtualCompIdType IdType { get; private set; }
        public int ID { get; private set; }

        public VirtualCompId(PDNA.DataModel.CompPinModel pinModel, VirtualCompIdType idtype, int id)
        {
            IdType = idtype;
            Model = pinModel;
            ID = id;
        }
    }
}
