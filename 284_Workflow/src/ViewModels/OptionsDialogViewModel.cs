/*
 * Plain data for a dialog that shows a message and a list of choices, each with a code, display
 * text and description. Options starts as an empty list, so items can be added without a null
 * check. These properties raise no change notifications, so values should be filled in before
 * binding.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Workflow.ViewModels
{
    public class OptionsDialogViewModel
    {
        public string MessageText { get; set; }
        public string ResponseKey { get; set; }       
        public List<Option> Options { get; set; } = new List<Option>();
    }

    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class Option
    {
        public string Code { get; set; }        
        public string Text { get; set; }
        public string Description { get; set; }

        public Option(string code, string text, string description)
        {
            Code = code;                
            Text = text;
            Description = description;
        }
    }
}
