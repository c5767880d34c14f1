/*
 * Data for drawing a user's icon: id, global-id flag, picture name, default brush and optional
 * initial character.
 */
namespace Melnotro.ProjectDialogs.Interfaces;

public interface IUserIconInfo
{
    string UserId { get; }
    bool UseGlobalIds { get; }
    string ProfilePictureName { get; }
    string DefaultIconBrush { get; }
    char? InitialCharacter { get; }
}
