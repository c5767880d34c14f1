/*
 * Event data holding the selected pins as one string.
 */
using System;

namespace VaultExplorer.Common.RevisionAspects.Classes.Args
{
    public class PinSelectionChangedArgs : EventArgs
	{
		public string SelectedPins { get; set; }
	}
}
