using Melnotro.Controls.Wpf;

namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// A text shown in a list (Item) with the id it stands for (ID, e.g. a GUID or a parameter's name)
    /// and a tag of the caller's.
    /// </summary>
    public class StringItemWithID : NotifyPropertyChangedBase
    {
        private string id;
        private string item;

        public StringItemWithID(string id, string item)
        {
            this.id = id;
            this.item = item;
        }

        public string ID
        {
            get => id;
            set => Set(ref id, value, nameof(ID));
        }

        public string Item
        {
            get => item;
            set => Set(ref item, value, nameof(Item));
        }

        public object Tag { get; set; }

        public override string ToString() => Item;
    }
}
