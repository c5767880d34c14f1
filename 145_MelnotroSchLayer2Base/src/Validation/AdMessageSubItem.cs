using System.Collections.Generic;
using RT_ClientServerInterface;

namespace Melnotro.Sch.Layer2Base.Validation
{
    /// <summary>
    /// One entry of the message panel; holds display text, icon index and a callback pair for
    /// jumping to the referenced object, plus ordered child entries.
    /// </summary>
    public class AdMessageSubItem : IDXPMessageSubItem
    {
		private readonly string text;
		private readonly int imageIndex;
		private readonly string callBackProcess;
        private readonly string callBackParams;

		private readonly List<AdMessageSubItem> subItems;

        /// <summary>
        /// Empty entry: blank strings and image index -1, so no icon is selected.
        /// </summary>
        public AdMessageSubItem()
            : this("", -1, "", "")
        {
        }

        public AdMessageSubItem(string text, int imageIndex, string callBackProcess, string callBackParams)
        {
            this.text = text;
            this.imageIndex = imageIndex;
            this.callBackProcess = callBackProcess;
            this.callBackParams = callBackParams;
            // Children start empty, so GetCount is 0 until AddSubItem is called.
            this.subItems = new List<AdMessageSubItem>();
        }

        public string GetText()
        {
            return (this.text);
        }

        public int GetImageIndex()
        {
            return (this.imageIndex);
        }

        public string GetCallBackProcess()
        {
            return (this.callBackProcess);
        }

        public string GetCallBackParameters()
        {
            return (this.callBackParams);
        }

        public int GetCount()
        {
            return subItems.Count;
        }

        public IDXPMessageSubItem GetItem(int argIndex)
        {
            // Positions follow insertion order; an index outside 0..GetCount()-1 makes the List
            // indexer throw ArgumentOutOfRangeException.
            return subItems[argIndex];
        }

        /// <summary>
        /// Used to add a new sub item to this instance
        /// </summary>
        /// <param name="argText">Text to display in view control as the message title</param>
        /// <param name="argCallBackProcess">Used in conjunction with 'callbackParameters' argument to position the mouse at the object referenced by the item</param>
        /// <param name="argCallBackParameters">Used in conjunction with 'callbackprocess' argument to position the mouse at the object referenced by the item</param>
        /// <param name="argImageIndex">id of the image to be used near the message</param>
        public void  AddSubItem(string  argText,int argImageIndex, string  argCallBackProcess,string  argCallBackParameters)
        {
            AddSubItem(new AdMessageSubItem(argText, argImageIndex, argCallBackProcess, argCallBackParameters));
        }

        public void AddSubItem(AdMessageSubItem subItem)
        {
            // Null and duplicate entries are not rejected; each call appends, so the same entry
            // added twice is returned at two positions.
            subItems.Add(subItem);
        }
    }
}
