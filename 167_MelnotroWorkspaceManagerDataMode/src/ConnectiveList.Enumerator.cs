using System.Collections;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>The list's items in order (the printer medium walks its configurations with an enumerator).</summary>
    internal partial class ConnectiveList
    {
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }
    }
}
