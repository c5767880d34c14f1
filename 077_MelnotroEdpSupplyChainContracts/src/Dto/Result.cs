/*
 * Immutable success or failure outcome, with or without a data payload. The constructors are
 * protected, so instances come from the static Succeeded and Failed factories or from subclasses.
 * Success sets only Data and failure sets only Error, leaving the other at its default.
 */
using Melnotro.Edp.SupplyChain.Contracts.Exceptions;
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    public class Result<T> : IResult<T>
    {
        /// <summary>
        /// Data may be null: Succeeded(null) still reports Success as true.
        /// </summary>
        protected Result(T data)
        {
            Success = true;
            Data = data;
        }

        protected Result(Exception error)
        {
            Success = false;
            Error = error;
        }

        public static IResult<T> Succeeded(T data)
            => new Result<T>(data);

        public static IResult<T> Failed(Exception error)
            => new Result<T>(error);

        /// <summary>
        /// Wraps the text in a SupplyChainException, so callers read failures through Error in the
        /// same way as the exception overload.
        /// </summary>
        public static IResult<T> Failed(string error)
            => new Result<T>(new SupplyChainException(error));

        public bool Success { get; }
        public Exception Error { get; }
        public T Data { get; }
    }

    public class Result : IResult
    {
        protected Result()
        {
            Success = true;
        }

        protected Result(Exception error)
        {
            Success = false;
            Error = error;
        }

        public static IResult Succeeded()
            => new Result();

        public static IResult Failed(Exception error)
            => new Result(error);

        /// <summary>
        /// Same wrapping as the generic version, for results without a payload.
        /// </summary>
        public static IResult Failed(string error)
            => new Result(new SupplyChainException(error));

        public bool Success { get; }
        public Exception Error { get; }
    }
}
