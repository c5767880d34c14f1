/*
 * A change notifier whose two Notify overloads both ignore every argument. Neither the added,
 * updated and removed object lists nor the flattened document and violations manager are passed on
 * anywhere.
 */
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Validation;
using RT_Workspace;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.EmptyImplementations
{
    public class EmptyUDMModelChangeNotifier : IUDMModelChangeNotifier
	{
		public void Notify(string projectPath, int version, List<IDMObject> added, List<IDMObject> updated, List<IntPtr> removed)
		{
		}

		public void Notify(string projectPath, int version, IDocument flattenedDocument, IViolationsManager violationsManager)
		{
		}
	}
}
