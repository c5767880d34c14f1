/*
 * Exposes the base class's add-parameter and remove-parameter operations as public methods that
 * take a TECO_Mode. Callers can therefore add a parameter to, or remove one from, a target object
 * through this concrete class.
 */
using System;

using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Layer2Base.BaseClasses;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Har.Base.ECO
{
	using Melnotro.Edp.Interfaces;

	public class HarnessParameterOwnerECO : HarnessObjectECOBase
	{
		public HarnessParameterOwnerECO(ISchDocument document, IRobotManager robotManager, Action<string, TErrorLevel> addMessage) : base(document, robotManager, addMessage) { }

		/// <summary>
		/// The base prefix is required: without it the call would bind to this same method and
		/// recurse endlessly.
		/// </summary>
		public bool AddParameterToObject(TECO_Mode mode, IParameter referenceMemberParameter, IDMObject targetParentObject)
		{
			return base.AddParameterToObject(mode, referenceMemberParameter, targetParentObject);
		}

		public bool RemoveParameterFromObject(TECO_Mode mode, IParameter memberParameter, IDMObject parentObject)
		{
			return base.RemoveParameterFromObject(mode, memberParameter, parentObject);
		}
	}
}
