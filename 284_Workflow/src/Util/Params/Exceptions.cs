/*
 * Defines an abstract exception that records which parameter was at fault, and a subtype for a
 * parameter that is missing. When no message is given, the base Exception falls back to its
 * default text.
 */
using System;

namespace Workflow.Util.Params {
    public class MissingParameterException : ParameterException
    {
        public MissingParameterException(string paramName)
            : base(paramName)
        {

        }
    }


    public abstract class ParameterException : Exception
    {
        public string ParamName { get; internal set; }

        public ParameterException(string paramName, string message)
            :base(message)
	    {
            ParamName = paramName;
	    }

        public ParameterException(string paramName)
        {
            ParamName = paramName;
        }
    }
}
