/*
 * Backs an invite form. Text typed into SelectedUser filters a list of organization users, which
 * is loaded in the background at construction, and any matches open a suggestions popup. Choosing
 * a suggestion through SelectSuggestionCommand stores it as SelectedUserItem and replaces the
 * typed text with its FullNameAndEmail. SelectedEmailAdress recognises that text and uses the
 * item's email instead of parsing the text. IsValid and IsExternalUser both start from that
 * address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Input;

using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Common.Infrastructure;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels.Common;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels;

public class InviteViewModel : BaseViewModel
{
    private readonly IComponentCompositionService compositionService;
    private readonly IUserManagerService userManagerService;
    private List<UserItemViewModel> suggestionItems;
    private string selectedUser;
    private UserItemViewModel selectedUserItem;
    private bool isSuggestionsPopupOpen;
    private UserItemViewModel selectedSuggestionsItem;
    private string note;
    private ICommand selectSuggestionCommand;

    /// <summary>
    /// Filled once, by the worker started in the constructor. Until that finishes,
    /// UpdateSuggestions filters whatever has been added so far, which may be nothing.
    /// </summary>
    private readonly List<UserItemViewModel> allUserSuggesstions = new List<UserItemViewModel>();
    public string SelectedUser
    {
        get
        {
            return selectedUser;
        }
        set
        {
            if (value != selectedUser)
            {
                selectedUser = value;
                OnPropertyChanged(nameof(SelectedUser));

                // Runs on every change of the text, including the change made by
                // OnSelectSuggestionCommand.
                UpdateSuggestions();
            }
        }
    }

    public string Note
    {
        get { return note; }
        set
        {
            if (value != note)
            {
                note = value;
                OnPropertyChanged(nameof(Note));
            }
        }
    }

    public MailAddress SelectedEmailAdress()
    {
        // The item's Email is used only while the text still equals that item's FullNameAndEmail.
        // Picking an item makes the two equal, so its Email is returned; typing one more character
        // breaks the match and the raw text is parsed instead.
        if (!string.IsNullOrEmpty(SelectedUser) &&
            SelectedUserItem != null &&
            SelectedUserItem.FullNameAndEmail == SelectedUser)
        {
            return SafeCreateEmail(SelectedUserItem.Email);
        }

        return SafeCreateEmail(SelectedUser);
    }

    public UserItemViewModel SelectedUserItem
    {
        get { return selectedUserItem; }
        set
        {
            if (value != selectedUserItem)
            {
                selectedUserItem = value;
                OnPropertyChanged(nameof(SelectedUserItem));
            }
        }
    }

    public bool IsSuggestionsPopupOpen
    {
        get { return isSuggestionsPopupOpen; }
        set
        {
            if (value != isSuggestionsPopupOpen)
            {
                isSuggestionsPopupOpen = value;
                OnPropertyChanged(nameof(IsSuggestionsPopupOpen));
            }
        }
    }

    public List<UserItemViewModel> SuggestionItems
    {
        get { return suggestionItems; }
        set
        {
            if (value != suggestionItems)
            {
                suggestionItems = value;
                OnPropertyChanged(nameof(SuggestionItems));
            }
        }
    }

    public UserItemViewModel SelectedSuggestionsItem
    {
        get
        {
            return selectedSuggestionsItem;
        }
        set
        {
            if (value != selectedSuggestionsItem)
            {
                selectedSuggestionsItem = value;
                OnPropertyChanged(nameof(SelectedSuggestionsItem));
            }
        }
    }

    public ICommand SelectSuggestionCommand
    {
        get
        {
            // Created on the first read and then reused.
            return selectSuggestionCommand
                   ?? (selectSuggestionCommand = new Command(OnSelectSuggestionCommand));
        }
    }

    public bool IsExternalUser()
    {
        // Both lookups run on the thread pool and are then waited on through Result. A null user
        // on either side gives a null organization, so two null organizations count as the same.
        // The address from SelectedEmailAdress() is read without a null check, so this expects
        // IsValid() to be true.
        var currentUser = Task.Run(() => userManagerService.GetCurrentUserInfo());
        var selectedUser = Task.Run(() => userManagerService.GetUserByName(SelectedEmailAdress().Address));
        return currentUser.Result?.Organization != selectedUser.Result?.Organization;
    }

    public InviteViewModel(IComponentCompositionService compositionService)
    {
        this.compositionService = compositionService;
        userManagerService = compositionService.Resolve<IUserManagerService>();

        // The constructor returns without waiting. The organization-user call is waited on inside
        // the worker, and each user is wrapped in a UserItemViewModel.
        Task.Run(() =>
            allUserSuggesstions.AddRange(
                userManagerService.GetOrganizationUsersAsync().Result.Select(u => new UserItemViewModel(u))));
    }

    private void UpdateSuggestions()
    {
        if (!string.IsNullOrEmpty(SelectedUser))
        {
            // Case-insensitive prefix match on first or last name only. Typing "smi" matches the
            // last name "Smith", but the text is never matched against an email.
            SuggestionItems = allUserSuggesstions.Where(uvm => uvm.FirstName.StartsWith(SelectedUser, StringComparison.InvariantCultureIgnoreCase) ||
                                                               uvm.LastName.StartsWith(
                                                                   SelectedUser,
                                                                   StringComparison.InvariantCultureIgnoreCase)).ToList();
            // The popup opens only when at least one user matched.
            IsSuggestionsPopupOpen = SuggestionItems.Any();
        }
        else
        {
            // Null or empty text closes the popup and drops the list.
            IsSuggestionsPopupOpen = false;
            SuggestionItems = null;
        }
    }

    private void OnSelectSuggestionCommand()
    {
        if (SelectedSuggestionsItem != null)
        {
            // The item is set before the text, so by the time the text changes the item already
            // matches it.
            SelectedUserItem = SelectedSuggestionsItem;
            SelectedUser = SelectedUserItem.FullNameAndEmail;
        }
    }

    private MailAddress SafeCreateEmail(string address)
    {
        try
        {
            // Null gives null without parsing. Text that MailAddress rejects, such as empty or
            // malformed input, also gives null because the exception is swallowed.
            return address != null ? new MailAddress(address) : null;
        }
        catch
        {
            return null;
        }
    }

    public bool IsValid()
    {
        // Valid means either the chosen item or the typed text yields a parsable address.
        return SelectedEmailAdress() != null;
    }
}
