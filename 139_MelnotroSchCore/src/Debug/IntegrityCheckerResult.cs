/*
 * Immutable check outcome: a pass or fail flag plus a message that stays null with the
 * one-argument constructor.
 */
namespace Melnotro.Sch.Core.Debug
{
    public class IntegrityCheckerResult
    {
        public bool Result { get; }

        public string  Message { get; }

        public IntegrityCheckerResult(bool result)
        {
            Result = result;
        }

        public IntegrityCheckerResult(bool result, string message) : this(result)
        {
            Message = message;
        }
    }
}
