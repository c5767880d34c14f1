/*
 * Panel for ViewKind.NoLoggedIn. Besides the inherited learn-more command it offers sign-in and
 * sign-up commands, each created on first read, which open the matching dialogs through the
 * repository.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;

namespace CollaborativeEditing.ViewModels.Connections;

internal class NotLoggedInViewModel : ConnectionBaseViewModel
{
    private ICommand signInCommand;

    private ICommand signUpCommand;

    public NotLoggedInViewModel(IRepository repository) : base(repository)
    {
    }

    public override ViewKind Kind => ViewKind.NoLoggedIn;

    public ICommand SignInCommand
    {
        get { return signInCommand ??= new SimpleCommand(OnSignIn); }
    }

    public ICommand SignUpCommand
    {
        get { return signUpCommand ??= new SimpleCommand(OnSignUp); }
    }

    private void OnSignIn()
    {
        Repository.ShowSignInDialog();
    }

    private void OnSignUp()
    {
        Repository.ShowSignUpDialog();
    }
}
