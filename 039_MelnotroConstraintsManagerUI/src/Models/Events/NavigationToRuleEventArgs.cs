/*
 * Event data carrying one field name, fixed at construction and read-only.
 */
using System;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class NavigationToRuleEventArgs : EventArgs
    {
        public NavigationToRuleEventArgs(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; }
    }
}
