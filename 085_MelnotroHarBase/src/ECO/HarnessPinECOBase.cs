/*
 * Narrows the parameter add and remove operations to pins. A member that is not an IParameter
 * returns false before any inherited logic runs, and a parameter member is passed on with the pin
 * as its parent.
 */
using System;

using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Har.Base.ECO
{
	public abstract class HarnessPinECOBase : HarnessParameterOwnerECO
	{
		protected HarnessPinECOBase(ISchDocument document, IRobotManager robotManager, Action<string, TErrorLevel> addMessage) : base(document, robotManager, addMessage) { }

		/// <summary>
		/// The short-circuiting &amp;&amp; means the mode is never acted on for non-parameter
		/// members.
		/// </summary>
		public bool AddMemberToObject(TECO_Mode mode, IDMObject referenceMember, INetItem targetParentPin)
		{
			return referenceMember is IParameter referenceParameter
				&& AddParameterToObject(mode, referenceParameter, targetParentPin);
		}

		public bool RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, INetItem parentPin)
		{
			return memberObject is IParameter memberParameter
				&& RemoveParameterFromObject(mode, memberParameter, parentPin);
		}
	}
}
