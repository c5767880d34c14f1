/*
 * Extends IUiFactory with creation through a supplied views factory and a WPF flag.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public interface IUiFactoryEx:IUiFactory
{
    object CreateCollaborationUiEx(CollaborationUiConfiguration? configuration, IUiViewsFactory viewsFactory, bool wpfApplication);
}
