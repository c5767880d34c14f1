/*
 * Keeps a list of custom pages and writes them to, or reads them from, one options section. Page i
 * gets the keys "CustomPageItem<i>.Title", ".Width" and ".Height", which hold CustomPage's
 * formatted strings, plus one "CustomPageCount" key. Import clears the list and rebuilds it from
 * those keys.
 */
using System;
using System.Collections.Generic;

using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Preferences
{
    internal class CustomPageList : List<CustomPage>, ICustomPageList
    {
        public CustomPageList() {}

        #region ICustomPageList Members

        public int GetCount()
        {
            return Count;
        }

        public ICustomPage GetItem(int argIndex)
        {
            return this[argIndex];
        }

        /// <summary>
        /// Pages of another ICustomPage type are copied into a new CustomPage, so the list holds
        /// only that class; the returned value is the new item's position.
        /// </summary>
        public int Add(ICustomPage argItem)
        {   
            if (argItem is CustomPage customPage)
			{
                base.Add(customPage);
            }
            else
            {
                base.Add(new CustomPage(argItem));
            }
            return this.Count - 1;
        }

        #endregion

        public void ExportToOptions(IOptionsWriter argWriter, String argSection)
        {
            var idx = 0;
            foreach (CustomPage customPage in this)
            {
                String tmpStr = $"{CCustomPageItem}{idx++}";
                argWriter.WriteString(argSection, tmpStr + CCustomPageTitle, customPage.Title);
                argWriter.WriteString(argSection, tmpStr + CCustomPageWidth, customPage.WidthStr);
                argWriter.WriteString(argSection, tmpStr + CCustomPageHeight, customPage.HeightStr);
            }
            // The count is written after the items and equals the number of items written, since
            // idx runs over the whole list.
            argWriter.WriteInteger(argSection, CCustomPageCount, Count);
        }

        public void ImportFromOptions(IOptionsReader argReader, String argSection)
        {
            // Import replaces the list and never merges. A missing count reads as 0 and leaves the
            // list empty.
            Clear();

            int count = argReader.ReadInteger(argSection, CCustomPageCount, 0);
            for (int i = 0; i < count; i++)
            {
                ICustomPage customPage = CreatePage();

                String tmpStr = $"{CCustomPageItem}{i}";

                customPage.SetTitle(argReader.ReadString(argSection, tmpStr + CCustomPageTitle, String.Empty));

                String tmpStrHeightWidthData = argReader.ReadString(argSection, tmpStr + CCustomPageWidth, string.Empty);
                // A page is added only if both its width and its height parse, and the height is
                // not read when the width fails. A skipped entry leaves no gap: if item 1 of 3
                // fails, item 2 becomes index 1.
                if (customPage.TrySetWidthStr(tmpStrHeightWidthData))
                {
                    tmpStrHeightWidthData = argReader.ReadString(argSection, tmpStr + CCustomPageHeight, string.Empty);

                    if (customPage.TrySetHeightStr(tmpStrHeightWidthData))
                        Add(customPage);
                }
            }
        }

        public ICustomPage CreatePage()
        {
            return new CustomPage();
        }

        private const string CCustomPageCount = "CustomPageCount";
        private const string CCustomPageItem = "CustomPageItem";
        private const string CCustomPageTitle = ".Title";
        private const string CCustomPageWidth = ".Width";
        private const string CCustomPageHeight = ".Height";
    };
}
