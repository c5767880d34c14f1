/*
 * Presents one document's full path, conflict flag and current users through
 * IEDMS_InUseDocumentState. The constructor copies the given user states into an ADInterfaces
 * collection once, and the getters only return the stored values.
 */
using System.Collections.Generic;
using Melnotro.Dxp.Edms.InUseManager.Model;
using DXP;
using RT_CommonInterfaces;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.InUseManager.Contracts
{
public class EdmsInUseDocumentState : IEDMS_InUseDocumentState
{
    private readonly IInterfaces userStates;
    private readonly string path;
    private readonly bool hasConflict;

    /// <summary>
    /// Document state without users
    /// </summary>
    /// <param name="documentFullPath"></param>
    public EdmsInUseDocumentState(string documentFullPath)
        : this(documentFullPath, new List<EdmsInUseUserState>(), false)
    {
    }

    /// <summary>
    /// The user sequence is enumerated once here, so later changes to it are not seen. A null
    /// sequence throws at the foreach.
    /// </summary>
    public EdmsInUseDocumentState(string documentFullPath, IEnumerable<EdmsInUseUserState> edmsUserStates, bool hasConflict)
    {
        path = documentFullPath;
        this.hasConflict = hasConflict;
        userStates = new ADInterfaces();
        foreach (var user in edmsUserStates)
            userStates.Add(user);
    }

    public string GetPath()
    {
        return path;
    }

    public IInterfaces GetUserStates()
    {
        // Each call returns the same collection instance built in the constructor.
        return userStates;
    }

    public bool HasConflict()
    {
        return hasConflict;
    }

}
}
