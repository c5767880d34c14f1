/*
 * Result of a Git operation: an integer error code, where 0 means success, and an optional
 * message.
 */
namespace Melnotro.Vcs.Git.Contracts.Models
{
    public struct GitOperationResult
    {
        /// <summary>
        /// default(GitOperationResult) has ErrorCode 0, so it also reports success.
        /// </summary>
        public bool IsSuccess => ErrorCode == 0;
        public string Message { get; }
        public int ErrorCode { get; }

        public GitOperationResult(int errorCode, string message = null)
        {
            ErrorCode = errorCode;
            Message = message;
        }

        /// <summary>
        /// Casts the enum, so Not_Supported becomes ErrorCode -14.
        /// </summary>
        public GitOperationResult(StatusCode statusCode, string message = null)
            : this((int)statusCode, message)
        {
        }

        /// <summary>
        /// The host's SCC codes the provider answers with directly.
        /// </summary>
        public enum StatusCode
        {
            OK = 0,
            Not_Supported = -14
        }
        public static GitOperationResult Success { get; } = new GitOperationResult(0);
    }
}
