/*
 * Turns a pin selection callback into a .NET event: PinSelectionChanged wraps the selected-pins
 * string in PinSelectionChangedArgs and raises ModelPinSelectionChanged, and does nothing when no
 * handler is attached.
 */
using System;
using VaultExplorer.Common.RevisionAspects.Classes.Args;

namespace VaultExplorer.Common.RevisionAspects.Classes
{
    public class ModelEditorSelectionListener : IModelEditorSelectionListener
    {
        public event EventHandler<PinSelectionChangedArgs> ModelPinSelectionChanged;

        public void PinSelectionChanged(string argNewSelectedPins)
        {
            if (ModelPinSelectionChanged != null)
            {
                PinSelectionChangedArgs args = new PinSelectionChangedArgs
                {
                    SelectedPins = argNewSelectedPins
                };

                ModelPinSelectionChanged.Invoke(this, args);
            }
        }
    }
}
