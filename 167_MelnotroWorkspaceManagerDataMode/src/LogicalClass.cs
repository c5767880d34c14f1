using System;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal abstract class LogicalClass : LogicalClassBase
{
   protected ConnectiveList? fMemberObjects;
   protected DXP.TStringList? fMemberNames;

   public LogicalClass(Connective aDocument)
      : base(aDocument)
   {
      fMemberObjects = null;
      fMemberNames = new DXP.TStringList();
   }


   public LogicalClass(Connective aSourceDocument, Connective aSource)
      : base(aSourceDocument, aSource)
   {
   }

   protected override IAdapter DoCreateAdapter()
   {
      return new LogicalClassAdapter(this);
   }


   /// <summary>
   /// Restores the same empty state the base constructor sets, then empties both member lists.
   /// </summary>
   public override void Clear()
   {
      Used = false;
      ClassId = string.Empty;
      PCBClassHandle = IntPtr.Zero;
      fMemberObjects!.Clear();
      fMemberNames!.Clear();
   }

   public override Connective? GetMemberObject(int index)
   {
      if (fMemberObjects == null) return null;

      int memberCount = fMemberObjects.Count;
      if (memberCount == 0) return null;

      // Only indexes 0 to Count-1 are valid. Out-of-range input returns null instead of throwing,
      // so with 3 members, index 3 gives null.
      if (index < 0 || index > memberCount - 1)
         return null;

      return (Connective?) fMemberObjects[index];
   }

   public override int MemberCount()
   {
      return fMemberObjects!.Count;
   }

   public override ConnectiveList? GetMemberList()
   {
      return fMemberObjects;
   }

   /// <summary>
   /// Relcalc if "anObject" is a member of this Class.
   /// </summary>
   public override bool IsMember(Connective? anObject)
   {
      if (anObject == null)
         return false;

      int foundAt = 0;
      return fMemberObjects != null && fMemberObjects.Find(anObject, ref foundAt);
   }

   /// <summary>
   /// Add "anObject" as a member of this Class
   /// anObject must be Valid.
   /// </summary>
   public override void AddMember(string anObjectName, Connective anObject)
   {
      if (!IsValidMemberKind(anObject))
         return;

      // Duplicates are detected by object, not by name. A second object with an existing name is
      // still added.
      if (IsMember(anObject))  //--- Not to add if anObject already in the class...
         return;

      fMemberNames?.Add(anObjectName);
      if (anObject != null)
         fMemberObjects?.Add(anObject);
   }

   public DXP.TStringList? MemberNames => fMemberNames;

   //------------------ TreeView --------------

   public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode)
   {
      Rt_TreeListAdapter.ITreeNode lnode = base.Export_ToTreeView(treeView, treeNode);
      // The node carries this group so it can be resolved back from the tree.
      lnode.SetData(this);

      for (int i = 0, n = fMemberObjects!.Count; i < n; i++)
      {
         Connective lSource = (Connective)fMemberObjects[i];

         // dont want to add inferred objects to the tree (and there type-specific member list),
         // for a connective stored within that list, we assume the same
         //we do not add the  members of the class here if it is only inferred
         if (lSource != null && !lSource.IsInferredObject){
            lSource.Export_ToTreeView(treeView, lnode);
         }
      }
      return lnode;
   }
}
