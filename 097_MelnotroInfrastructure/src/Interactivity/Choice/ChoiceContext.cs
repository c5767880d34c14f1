namespace Melnotro.Infrastructure.Interactivity.Choice
{
    /// <summary>
    /// The context of a choice process: the scope it asks and answers in.
    /// </summary>
    public class ChoiceContext
    {
        public ChoiceContext(ChoiceScope scope)
        {
            Scope = scope;
        }

        public ChoiceScope Scope { get; }
    }
}
