/*
 * Lets the user reorder and show or hide grid or tree-list columns through a modal
 * DialogColumnSettings, and remembers the dialog's position and size in the registry. Both
 * CustomSettings overloads hand a list of ColumnPresenter objects to ShowColumnSettingsDialog,
 * which restores the saved geometry and runs the dialog; on OK it saves the new geometry and
 * returns the edited list. The first overload builds that list from a column collection and writes
 * each VisibleIndex back to the real column. The second updates the caller's own presenters,
 * matched by caption.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using Microsoft.Win32;


namespace Melnotro.Controls.ColumnSettings
{
    /// <summary>
    /// Column holds the source GridColumn or TreeListColumn when GetColumnList builds the
    /// presenter; CustomSettings writes back through it only for those two types.
    /// </summary>
    public class ColumnPresenter
    {
        public bool Visible { get; set; }
        public string Caption { get; set; }
        public int VisibleIndex { get; set; }
        public object Column { get; set; }
    }

    public static class ColumnSettings
    {
        /// <summary>
        /// Registry value names shared by the reader and SaveDialogSettings; renaming one makes
        /// previously stored geometry unreadable.
        /// </summary>
        public const string CTop = "Top";
        public const string CLeft = "Left";
        public const string CHeight = "Height";
        public const string CWidth = "Width";

        /// <summary>
        /// get defaults for column settings dialog
        /// </summary>
        /// <param name="regKeyName">
        /// Full name of registry branch where dialog settings hold
        /// </param>
        private static Dictionary<string, int> GetDefaultsForColumnsSettingsDialog(string regKeyName)
        {
            var ret = new Dictionary<string, int>();
            if (!string.IsNullOrEmpty(regKeyName))
            {
                var keys = new List<string>(new[] { CTop, CLeft, CHeight, CWidth });
                foreach (var key in keys)
                {
                    // Registry.GetValue returns null when the key is missing and the supplied -1
                    // when only the value name is missing, so both cases leave the entry out. The
                    // int cast relies on the values being written as ints by SaveDialogSettings.
                    var valueObj = Registry.GetValue(regKeyName, key, -1);
                    if ((valueObj != null) && ((int)valueObj != -1))
                        ret.Add(key, (int)valueObj);
                }
            }
            return ret;
        }

        /// <summary>
        /// Custom column settings
        /// </summary>
        /// <param name="argColumnsCollection">XtraTreeList.Columns.ColumnCollection or simple ArrayList</param>
        /// <param name="argRegKeyName">
        /// Full name of registry branch where dialog settings will save
        /// </param>
        /// <param name="argExceptColumnsCollection">Except columns name collection</param>
        public static bool CustomSettings(CollectionBase argColumnsCollection, string argRegKeyName, List<string> argExceptColumnsCollection = null)
        {
            // A GridColumnCollection is rejected here even though GetColumnList can read
            // GridColumn items, so grid columns must arrive in some other CollectionBase.
            if ((argColumnsCollection == null) ||
                (argColumnsCollection is GridColumnCollection))
                throw new ArgumentException("Columns Collection is not initialized or has wrong type!");

            var ret = false;
            List<ColumnPresenter> resultColumnList;
            if (ShowColumnSettingsDialog(GetColumnList(argColumnsCollection, argExceptColumnsCollection),
                        argRegKeyName, out resultColumnList) && (resultColumnList != null) &&
                    (resultColumnList.Count > 0))
            {
                foreach (var presenter in resultColumnList)
                {
                    // Only VisibleIndex is copied back; presenters whose Column is null or of
                    // another type are skipped.
                    if (presenter.Column is GridColumn)
                        (presenter.Column as GridColumn).VisibleIndex = presenter.VisibleIndex;
                    else if (presenter.Column is TreeListColumn)
                        (presenter.Column as TreeListColumn).VisibleIndex = presenter.VisibleIndex;
                }

                ret = true;
            }
            return ret;
        }

		public static bool CustomSettings(IList<ColumnPresenter> columns, string argRegKeyName)
		{
			if (columns == null || string.IsNullOrEmpty(argRegKeyName))
				throw new ArgumentException("Columns Collection is not initialized or has wrong type!");

			var ret = false;
			List<ColumnPresenter> resultColumnList;
			if (ShowColumnSettingsDialog(columns, argRegKeyName, out resultColumnList) &&
				(resultColumnList != null) && (resultColumnList.Count > 0))
			{
				resultColumnList.ForEach(updatedColumn =>
				                         {
					                         // Matches by caption, so with duplicate captions
					                         // every update lands on the first presenter with that
					                         // caption. First throws if no caption matches.
					                         var orderedColumn = columns.First(column => column.Caption == updatedColumn.Caption);
											 orderedColumn.Visible = updatedColumn.Visible;
											 orderedColumn.VisibleIndex = updatedColumn.VisibleIndex;
				                         });

				ret = true;
			}
			return ret;

		}

        private static List<ColumnPresenter> GetColumnList(CollectionBase argColumnsCollection,
            List<string> argExceptColumnsCollection = null)
        {
            var ret = new List<ColumnPresenter>(argColumnsCollection.Capacity);
            foreach (var item in argColumnsCollection)
            {
                var column = new ColumnPresenter();
                // Items of any other type, and tree-list columns with no caption at all, still
                // reach the Add below as a blank presenter whose Caption and Column are null.
                if (item is GridColumn)
                {
                    var tmpColumn = (item as GridColumn);
                    if ((argExceptColumnsCollection != null) &&
                        (argExceptColumnsCollection.IndexOf(tmpColumn.Caption) != -1))
                        continue;

                    column.Visible = tmpColumn.Visible;
                    column.Caption = tmpColumn.Caption;
                    column.VisibleIndex = tmpColumn.VisibleIndex;
                    column.Column = tmpColumn;
                }
                else if (item is TreeListColumn)
                {
                    var tmpColumn = (item as TreeListColumn);
                    var columnCaption = tmpColumn.Caption;
                    // A tree-list column with an empty Caption is named by its
                    // CustomizationCaption instead, and that name is also what the exclusion list
                    // is checked against.
                    if (String.IsNullOrEmpty(columnCaption))
                        columnCaption = tmpColumn.CustomizationCaption;
                    if (!String.IsNullOrEmpty(columnCaption))
                    {
                        if ((argExceptColumnsCollection != null) &&
                            (argExceptColumnsCollection.IndexOf(columnCaption) != -1))
                            continue;

                        column.Visible = tmpColumn.Visible;
                        column.Caption = columnCaption;
                        column.VisibleIndex = tmpColumn.VisibleIndex;
                        column.Column = tmpColumn;
                    }
                }
                ret.Add(column);
            }
            return ret;
        }

        /// <summary>
        /// Show Column Settings Dialog
        /// </summary>
        /// <param name="columnList">Column names collection</param>
        /// <param name="argRegKeyName">
        /// Full name of registry branch where dialog settings hold
        /// </param>
        /// <returns>true if ok pressed</returns>
        private static bool ShowColumnSettingsDialog(IList<ColumnPresenter> columnList, string argRegKeyName, out List<ColumnPresenter> resultColumnList)
        {
            var ret = false;
            // resultColumnList starts empty, so the out value is never null, even when the dialog
            // is cancelled.
            resultColumnList = new List<ColumnPresenter>();
            using (var dlgColumnSettings = new DialogColumnSettings())
            {
                var defaults = GetDefaultsForColumnsSettingsDialog(argRegKeyName);
                // With no saved values the dialog keeps its own StartPosition and size.
                if ((defaults != null) && (defaults.Count > 0))
                {
                    int top;
                    int left;
                    // Position is applied only when both Top and Left were saved, while Height and
                    // Width are applied on their own. Example: saved Top=100, Left=50 and
                    // Width=400 with no Height gives a manual position at (50,100), width 400 and
                    // the dialog's designed height.
                    if (defaults.TryGetValue(CTop, out top) && defaults.TryGetValue(CLeft, out left))
                    {
                        dlgColumnSettings.StartPosition = FormStartPosition.Manual;
                        dlgColumnSettings.Top = top;
                        dlgColumnSettings.Left = left;
                    }
                    else
                    {
                        dlgColumnSettings.StartPosition = FormStartPosition.CenterScreen;
                    }

                    int height;
                    if (defaults.TryGetValue(CHeight, out height))
                        dlgColumnSettings.Height = height;

                    int width;
                    if (defaults.TryGetValue(CWidth, out width))
                        dlgColumnSettings.Width = width;
                }

                // Set_State loads the presenters before the dialog opens, and on OK Get_State
                // receives the same columnList. The returned list holds the same presenter
                // references, not copies.
                dlgColumnSettings.Set_State(columnList);
                if (dlgColumnSettings.ShowDialog() == DialogResult.OK)
                {
                    dlgColumnSettings.Get_State(columnList);
                    resultColumnList = new List<ColumnPresenter>(columnList);
                    ret = true;
                    // Geometry is saved only when the user confirms with OK.
                    SaveDialogSettings(dlgColumnSettings, argRegKeyName);
                }
            }
            return ret;
        }

        private static void SaveDialogSettings(DialogColumnSettings dialog, string argRegKeyName)
        {
            // An empty key name skips saving, which matches the reader returning no defaults for
            // it. Registry.SetValue stores the ints as DWORD values, which the reader's int cast
            // expects.
            if (!string.IsNullOrEmpty(argRegKeyName) && (dialog != null))
            {
                Registry.SetValue(argRegKeyName, CTop, dialog.Top);
                Registry.SetValue(argRegKeyName, CLeft, dialog.Left);
                Registry.SetValue(argRegKeyName, CHeight, dialog.Height);
                Registry.SetValue(argRegKeyName, CWidth, dialog.Width);
            }
        }
    }
}
