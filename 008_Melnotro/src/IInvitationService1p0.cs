using System.ServiceModel;
using System.Threading.Tasks;
using invitation.melnotro.com;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[ServiceContractAttribute(ConfigurationName = "IInvitationService1p0")]
public interface IInvitationService1p0
{

    [OperationContractAttribute(Action = "http://tempuri.org/IInvitationService1p0/CreateInvite", ReplyAction = "http://tempuri.org/IInvitationService1p0/CreateInviteResponse")]
    string CreateInvite(DTOInvite invite);

    [OperationContractAttribute(Action = "http://tempuri.org/IInvitationService1p0/CreateInvite", ReplyAction = "http://tempuri.org/IInvitationService1p0/CreateInviteResponse")]
    System.Threading.Tasks.Task<string> CreateInviteAsync(DTOInvite invite);

    [OperationContractAttribute(Action = "http://tempuri.org/IInvitationService1p0/CloseInvite", ReplyAction = "http://tempuri.org/IInvitationService1p0/CloseInviteResponse")]
    void CloseInvite(string requestId);

    [OperationContractAttribute(Action = "http://tempuri.org/IInvitationService1p0/CloseInvite", ReplyAction = "http://tempuri.org/IInvitationService1p0/CloseInviteResponse")]
    System.Threading.Tasks.Task CloseInviteAsync(string requestId);

    [OperationContractAttribute(Action = "http://tempuri.org/IInvitationService1p0/GetInvite", ReplyAction = "http://tempuri.org/IInvitationService1p0/GetInviteResponse")]
    DTOInvite GetInvite(string requestId);

    [OperationContractAttribute(Action = "http://tempuri.org/IInvitationService1p0/GetInvite", ReplyAction = "http://tempuri.org/IInvitationService1p0/GetInviteResponse")]
    System.Threading.Tasks.Task<DTOInvite> GetInviteAsync(string requestId);

    [OperationContractAttribute(Action = "http://tempuri.org/IInvitationService1p0/FinalizeWorkspacesInvite", ReplyAction = "http://tempuri.org/IInvitationService1p0/FinalizeWorkspacesInviteResponse")]
    void FinalizeWorkspacesInvite(string requestId);

    [OperationContractAttribute(Action = "http://tempuri.org/IInvitationService1p0/FinalizeWorkspacesInvite", ReplyAction = "http://tempuri.org/IInvitationService1p0/FinalizeWorkspacesInviteResponse")]
    System.Threading.Tasks.Task FinalizeWorkspacesInviteAsync(string requestId);
}
