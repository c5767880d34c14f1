/*
 * Event data carrying one untyped object for focus changes.
 */
using System;

namespace Plugins.RevisionAspects.Previews.Common.Args
{
    public class ChangeFocusedArgs : EventArgs
	{
		public object Data { get; set; }
	}
}
