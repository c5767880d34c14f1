/*
 * Lets a child screen state its kind and react when moved to, with parameters, or away from.
 */
using CollaborativeEditing.Enums;
using CollaborativeEditing.Models.Parameters;

namespace CollaborativeEditing.Interfaces.ViewModels
{
    public interface IChildViewModel
    {
        ViewKind Kind { get; }

        void OnMove(BaseStateParameters source);

        void OnMoveFrom();
    }
}
