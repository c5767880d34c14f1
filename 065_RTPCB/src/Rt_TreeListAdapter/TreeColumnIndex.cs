namespace Rt_TreeListAdapter;

/// <summary>
/// The columns of a host tree node (ITreeNode.SetString's column index).
/// </summary>
public enum TreeColumnIndex
{
    tcI_Name = 0
}
