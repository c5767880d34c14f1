/*
 * Base for helpers attached to a DocumentContext. Setting Context unsubscribes from the old
 * context before switching and subscribes to the new one. Null means detached.
 */
namespace Melnotro.Infrastructure.Implementation.Assistants
{
  public abstract class DocumentContextAssistantBase
  {
    private DocumentContext context;

    public virtual void Initialize()
    {
    }

    public DocumentContext Context
    {
      get => context;
      set
      {
        if (context != null)
          Unsubscribe();
        context = value;
        if (context != null)
          Subscribe();
      }
    }

    protected abstract void Subscribe();
    protected abstract void Unsubscribe();
  }
}
