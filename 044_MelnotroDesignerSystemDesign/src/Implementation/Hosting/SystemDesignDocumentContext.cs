using Infrastructure.Messaging.Implementation;
using Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants;
using Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants;
using Melnotro.Designer.SystemDesign.Commands.Messages;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Implementation;

namespace Melnotro.Designer.SystemDesign.Implementation.Hosting;

/// <summary>
/// A system design document's context (its command context and messenger): besides the default
/// messages it turns the system designer's logical and graphical commands into their messages, and
/// its assistants keep the drawing invalidated, designators generated and source projects followed
/// as commands run.
/// </summary>
public class SystemDesignDocumentContext : DocumentContext
{
    public SystemDesignDocumentContext(IComponentCompositionService compositionService)
        : base(compositionService, new Messenger())
    {
    }

    protected override void RegisterMessageFactories()
    {
        base.RegisterMessageFactories();
        RegisterMessageFactory(new MessageFactoryLogical());
        RegisterMessageFactory(new MessageFactoryGraphical());
    }

    protected override void RegisterAssistants()
    {
        base.RegisterAssistants();
        RegisterAssistant(new GraphicalInvalidatorAssistants());
        RegisterAssistant(new DesignatorAssistant());
        RegisterAssistant(new SourceProjectChangeAssistant());
    }
}
