/*
 * Shared Success and Fail instances carry true and false, and the Update overloads of
 * BaseRepository return Fail when not overridden.
 */
namespace Melnotro.ConstraintsManager.Infrastructure.Repositories
{
    /// <summary>
    /// Whether a repository operation changed the data.
    /// </summary>
    public class OperationResult
    {
        /// <summary>
        /// Read Result rather than comparing with these instances, since the public constructor can
        /// make other objects holding the same flag.
        /// </summary>
        public static readonly OperationResult Success = new OperationResult(true);
        public static readonly OperationResult Fail = new OperationResult(false);

        public OperationResult(bool result)
        {
            Result = result;
        }

        public bool Result { get; }
    }
}
