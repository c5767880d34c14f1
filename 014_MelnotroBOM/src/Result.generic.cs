using System;

namespace Melnotro.BOM
{
    /// <summary>
    /// A result made by its factory methods: Succeeded carries the data, Failed the error.
    /// </summary>
    public class Result<T> : IResult<T>
    {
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

        public bool Success { get; }
        public Exception Error { get; }
        public T Data { get; }
    }
}
