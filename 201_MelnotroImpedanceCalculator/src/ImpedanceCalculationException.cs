using System;

namespace Melnotro.ImpedanceCalculator;

/// <summary>
/// Exceptions in a class library should be based on one or more of these general constructors.
/// </summary>
public class ImpedanceCalculationException : Exception
{
    /// <summary>
    /// Initializes a new instance of the System.Exception class with a specified error message.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    public ImpedanceCalculationException(string message) : base(message) { }

    /// <summary>
    /// Initializes a new instance of the System.Exception class with a specified error message and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The error message that explains the reason for the exception</param>
    /// <param name="innerException">The exception that is the cause of the current exception, or a null reference if no inner exception is specified.</param>
    public ImpedanceCalculationException(string message, Exception innerException) : base(message, innerException) { }
}
