/*
 * Defines the WCF service contract that one application calls to drive another remotely. The
 * operations cover login and logout, initial and later pulls, pushes with a comment, applying
 * changes, closing the current project, enabling copper and vias, and reading the last errors.
 * Each method is a separate operation.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace Melnotro.Mechatronic.Remoting
{
    [ServiceContract]
    public interface IRemoteActionsService
    {
        [OperationContract]
        bool IsActive();

        [OperationContract]
        bool Login(string serverName, string userName, string password);

        [OperationContract]
        bool InitialPull(string serverProjectName);

        [OperationContract]
        List<string> Pull();

        [OperationContract]
        void Push(string commentText);

        [OperationContract]
        bool CloseCurrent();

        [OperationContract]
        void Logout();

        [OperationContract]
        List<string> GetLastErrors();

        [OperationContract]
        bool ApplyChanges();

        [OperationContract]
        void EnableCopper();

        [OperationContract]
        void EnableVias();
    }
}
