/*
 * Maps a progress parameter to a value between two fixed endpoints: GetPlacement returns Start at
 * or below 0 and Finish at or above 1, where it also sets final. Only values strictly between 0
 * and 1 reach the subclass's Interpolate.
 */
namespace Melnotro.Designer.Mechatronic.ChangeIndication
{
    /// <summary>
    /// Positional parameter controller - calculates the position of the object by the parameter value.
    /// </summary>
    public abstract class IndicationController<T>
    {
        protected readonly T Start;
        protected readonly T Finish;

        protected IndicationController(T start, T finish)
        {
            Start = start;
            Finish = finish;
        }

        public T GetPlacement(double parameter, out bool final)
        {
            final = parameter >= 1;

            if (parameter <= 0)
            {
                return Start;
            }

            if (parameter >= 1)
            {
                return Finish;
            }

            return Interpolate(parameter);
        }

        protected abstract T Interpolate(double t);
    }
}
