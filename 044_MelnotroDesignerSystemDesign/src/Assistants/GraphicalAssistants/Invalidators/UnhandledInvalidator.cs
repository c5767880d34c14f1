/*
 * Fallback invalidator with no handlers of its own; it reacts only to the commit-transaction
 * message inherited from InvalidatorBase.
 */
namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators;

public class UnhandledInvalidator : InvalidatorBase
{
    
}
