/*
 * Base for start-to-finish animations: GetPlacement clamps the progress, giving Start at 0 or
 * below, Finish at 1 or above, and otherwise the subclass's Interpolate result.
 */
namespace Melnotro.Designer.Mechatronic.ChangeIndication
{
    public abstract class IndicationController<T>
    {
        protected readonly T Start;
        protected readonly T Finish;

        protected abstract T Interpolate(double t);

        protected IndicationController(T start, T finish)
        {
            Start = start;
            Finish = finish;
        }

        public T GetPlacement(double parameter, out bool final)
        {
            // final is true for any parameter of 1 or more.
            final = parameter >= 1;
            if (parameter <= 0.0) return Start;
            if (parameter >= 1.0) return Finish;
            return Interpolate(parameter);
        }
    }
}
