using System;

namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// Base for all groups. It reports no members until a subclass overrides MemberCount.
/// </summary>
internal abstract class LogicalClassBase : Connective
{


   public abstract void Clear();

   public LogicalClassBase(Connective aDocument)
      : base(aDocument)
   {
      ObjectKind = RT_Workspace.TWorkspaceObjectId.eClassObject;

      // A new group starts unused, with an empty id and a zero handle. Clear resets to these same
      // values.
      Used = false;
      ClassId = string.Empty;
      PCBClassHandle = System.IntPtr.Zero;
      NameChanged = false;
   }


   public LogicalClassBase(Connective aSourceDocument, Connective aSource)
      : base(aSourceDocument, aSource)
   {
   }

   public override int MemberCount()
   {
      return 0;
   }

   #region MemberOps
   public string ClassId
   {
      get;
      set;
   }

   public nint PCBClassHandle
   {
      get;
      protected set;
   }

   public bool NameChanged
   {
      get;
      private set;
   }

   /// <summary>
   /// Whether "anObject" is a valid member of this Class.
   /// </summary>
   public abstract bool IsValidMemberKind(Connective anObject);

   /// <summary>
   /// Relcalc if "anObject" is a member of this Class.
   /// </summary>
   public abstract bool IsMember(Connective anObject);

   /// <summary>
   /// Add "anObject" as a member of this Class
   /// anObject must be Valid.
   /// </summary>
   public abstract void AddMember(string anObjectName, Connective anObject);

   public override string GetState_TreeDescriptorString()
   {
      // The tree shows the group's ClassId, so an unset group appears with an empty label.
      return ClassId;
   }
   #endregion
}
