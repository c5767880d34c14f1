/*
 * Keeps only the action and runs it synchronously on the calling thread in ShowDialog; the
 * description and progress data are ignored.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using System;

namespace Melnotro.Designer.Mechatronic
{
    class ProgressFormDummy
    {
        Action operationAction;

        public ProgressFormDummy(string operationDescription, UiProgressData progressData, Action operationAction)
        {
            this.operationAction = operationAction;
        }

        public void ShowDialog()
        {
            operationAction();
        }
    }
}
