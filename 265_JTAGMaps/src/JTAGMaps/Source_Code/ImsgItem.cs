namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// One result of a scan (a record keyed "NET name [..."): its display state's colour index and
    /// whether the user checked it for colouring.
    /// </summary>
    public class ImsgItem
    {
        private readonly int iColor;
        private bool isChecked;

        public ImsgItem(int iColor, bool isChecked)
        {
            this.iColor = iColor;
            this.isChecked = isChecked;
        }

        public int GetIColor()
        {
            return iColor;
        }

        public bool GetChecked()
        {
            return isChecked;
        }
    }
}
