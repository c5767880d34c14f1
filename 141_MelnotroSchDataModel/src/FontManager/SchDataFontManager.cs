/*
 * Keeps a process-wide registry of font specifications (size, rotation, four style flags and name)
 * in a list, where a font's id is its 1-based position in that list. GetFontID looks for an exact
 * match, with the name compared case-insensitively, and appends a new entry when none exists.
 * Description strings, property strings and a font dialog all funnel into GetFontID. Native font
 * family handles are created and destroyed through the event handler given to InitializeData, and
 * handles per screen size are left to SchDataFontCache. A ReaderWriterLock guards the list, and
 * two 1000-slot tables map font ids when reading from and writing to files, with SaveFlag marking
 * the fonts to export.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.FontManager.Types;
using Melnotro.Sch.Interfaces;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Melnotro.Sch.DataModel.FontManager
{
    public class SchDataFontManager:ISchDataFontManager, ISch_FontManager, ISch_FontManager2
    {
        /// <summary>
        /// Upper bound on registered fonts and the size of both id translation tables, so valid ids
        /// run from 1 to 1000.
        /// </summary>
        internal const int CMaxFontCount = 1000;

        /// <summary>
        /// Single shared instance, created on the first read of Instance.
        /// </summary>
        private static SchDataFontManager manager;

        public static SchDataFontManager Instance => manager ?? (manager = CreateFontManager());
        public FontIdTranslator FontIdInTranslator { get; }

        // ReSharper disable once FunctionTooLong
        private static SchDataFontManager CreateFontManager()
        {
            SchDataFontManager ret = null;
            // The constructor runs inside a task that is started and then waited on, so the caller
            // blocks until ret is assigned. Construction includes registering the default fonts.
            Task task = new Task(
                () =>
                {
                    ret = new SchDataFontManager();
                });
            task.Start();
            task.Wait();
            return ret;
        }

        /// <summary>
        /// Guards fontInfoList only; the cache serializes its own list with a separate lock.
        /// </summary>
        private readonly ReaderWriterLock locker;
        /// <summary>
        /// Position i holds font id i + 1. Entries are only appended or cleared all at once, so an
        /// id never moves to another font until FinalizeData runs.
        /// </summary>
        private readonly List<SchDataFontInfo> fontInfoList;
        private readonly SchDataFontCache fontCache;
        /// <summary>
        /// Export table: slot id - 1 gives the id written to file for that font, filled by
        /// SetupTranslatorTableForExportToFile.
        /// </summary>
        private readonly int[] outFontIdTranslator;
        /// <summary>
        /// Stays -1 until SetDefaultValues registers the default fonts, and returns to -1 in
        /// FinalizeData.
        /// </summary>
        private int defaultHorizontalSysFontId = -1;
        private int defaultVerticalSysFontId = -1;
        /// <summary>
        /// Supplies native font family creation and destruction and negative-size normalizing.
        /// While it is null, CreateFontFamily yields IntPtr.Zero and NormalizeFontSize returns
        /// sizes unchanged.
        /// </summary>
        private ISchDataFontManagerEventHandler eventHandler;

        private SchDataFontManager()
        {
            locker = new ReaderWriterLock();
            fontInfoList = new List<SchDataFontInfo>();
            fontCache = new SchDataFontCache();
            FontIdInTranslator = new FontIdTranslator();
            outFontIdTranslator = new int[CMaxFontCount];

            // The list is still empty here, so the two default fonts become ids 1 and 2.
            InitializeData(new InternalFontManagerEventHandler());
        }

        #region /{{ISchDataFontManager}}

        public void InitializeData(ISchDataFontManagerEventHandler argEventHandler)
        {
            if (argEventHandler == null)
            {
                throw new ArgumentNullException();
            }
            // FinalizeData destroys the existing families through the old handler and then nulls
            // it. It must therefore run before the new handler is stored, and every id handed out
            // earlier becomes invalid.
            FinalizeData();
            eventHandler = argEventHandler;

            fontCache.InitializeData(argEventHandler);

            // Defaults are registered after the handler is in place, so their font families come
            // from the new handler.
            SetDefaultValues();
        }

        public void FinalizeData()
        {
            // A timeout of -1 waits without limit for the lock.
            locker.AcquireWriterLock(-1);
            try
            {
                try
                {
                    foreach (SchDataFontInfo info in fontInfoList)
                    {
                        DestroyFontFamily(info.GPFontFamily);
                    }
                }
                finally
                {
                    // The list is cleared even if a handler throws while destroying a family.
                    fontInfoList.Clear();
                }
            }
            finally
            {
                locker.ReleaseWriterLock();
            }
            // The cache is released outside the writer lock, since it takes its own lock.
            fontCache.FinalizeData();
            defaultHorizontalSysFontId = -1;
            defaultVerticalSysFontId = -1;
            eventHandler = null;
        }

        public int FlagedFontIdCount()
        {
            locker.AcquireReaderLock(-1);
            try
            {
                return fontInfoList.Where(i => i.SaveFlag).Count();
            }
            finally
            {
                locker.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// The lookup is keyed by id and screen size; argFontInfo is only used when the cache has
        /// to create a new handle.
        /// </summary>
        public IntPtr GetFontHandle(int argnId, ISchDataFontInfo argFontInfo, int argScreenSize)
        {
            return fontCache.GetFontHandle(argnId, argScreenSize, argFontInfo);
        }

        public IntPtr GetFontHandle(int argnId, TLogFont argCurrentLogFont, int argScreenSize)
        {
            throw new NotImplementedException($@"{GetType().Name}.{MethodBase.GetCurrentMethod()?.Name}");
        }

        public int GetFontID(int argSize, int argRotation, bool argUnderLine, bool argItalic, bool argBold, bool argStrikeOut, string argFontName)
        {
            // Only negative sizes are passed to the handler for normalizing.
            int size = NormalizeFontSize(argSize);
            string name = string.IsNullOrEmpty(argFontName) ? @"Times New Roman" : argFontName;
            int id = FindFontId(size, argRotation, argUnderLine, argItalic, argBold, argStrikeOut, name);
            if (id == -1)
            {
                // AddNewFont returns -1 once 1000 fonts are registered, so a new specification
                // then gets no id.
                id = AddNewFont(size, argRotation, argUnderLine, argItalic, argBold, argStrikeOut, name);
            }
            return id;
        }

        /// <summary>
        /// Expects space-separated size, rotation and four 0/1 flags (underline, italic, bold,
        /// strikeout), followed by a name that may contain spaces. For example, "12 90 0 1 1 0
        /// Courier New" gives size 12, rotation 90, italic and bold, and the name "Courier New". A
        /// token that does not parse as a number leaves 0, because int.TryParse sets its out value
        /// to 0 on failure.
        /// </summary>
        public int GetFontIdFromDescription(string argValue)
        {
            if (string.IsNullOrEmpty(argValue))
            {
                return -1;
            }
            string remainingDescription = argValue;
            // Each call trims the rest of the string, removes one space-delimited token from it
            // and returns that token.
            int.TryParse(ExtractNextTokenFromString(ref remainingDescription), out int size);
            int.TryParse(ExtractNextTokenFromString(ref remainingDescription), out int rotation);
            bool underLine = ExtractNextTokenFromString(ref remainingDescription).Equals(@"1");
            bool italic = ExtractNextTokenFromString(ref remainingDescription).Equals(@"1");
            bool bold = ExtractNextTokenFromString(ref remainingDescription).Equals(@"1");
            bool strikeOut = ExtractNextTokenFromString(ref remainingDescription).Equals(@"1");
            string name = remainingDescription.Trim();
            return ((ISchDataFontManager)this).GetFontID(size, rotation, underLine, italic, bold, strikeOut, name);
        }

        /// <summary>
        /// Expects "Name, Size[, Styles]". For example, "Arial, 12, Bold Italic" gives Arial at
        /// size 12, bold and italic, with rotation always 0. The method returns true once parsing
        /// succeeds, even if GetFontID then yields -1.
        /// </summary>
        public bool GetFontIdFromFontProperties(string argValue, out int argFontId)
        {
            string name;
            int size;
            string styles;
            if (!ParseFontProperties(argValue, out name, out size, out styles))
            {
                argFontId = -1;
                return false;
            }
            bool underLine;
            bool italic;
            bool bold;
            bool strikeOut;
            ParseFontStyles(styles, out underLine, out italic, out bold, out strikeOut);
            argFontId = ((ISchDataFontManager)this).GetFontID(size, 0, underLine, italic, bold, strikeOut, name);
            return true;
        }

        public int GetFontSize(int argFontId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argFontId);
            if (fontInfo == null)
            {
                // An unknown id gives 10 here, while GetSize gives -1 for the same id.
                return 10;
            }

            return fontInfo.Size;
        }

        public void GetFontSpec(int argFontId, ref int argSize, ref int argRotation, ref bool argUnderLine, ref bool argItalic, ref bool argBold, ref bool argStrikeOut, ref string argFontName)
        {
            // The outputs are reset first, so an unknown id leaves size and rotation at -1 and the
            // name null. Import_FromUser checks for these values.
            argSize = -1;
            argRotation = -1;
            argUnderLine = false;
            argItalic = false;
            argBold = false;
            argStrikeOut = false;
            argFontName = null;

            SchDataFontInfo fontInfo = FindFontInfo(argFontId);
            if (fontInfo == null)
            {
                return;
            }

            argSize = fontInfo.Size;
            argRotation = fontInfo.Rotation;
            argUnderLine = fontInfo.UnderLine;
            argItalic = fontInfo.Italic;
            argBold = fontInfo.Bold;
            argStrikeOut = fontInfo.StrikeOut;
            argFontName = fontInfo.Name;
        }

        public bool GetBold(int argId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argId);
            if (fontInfo == null)
            {
                return false;
            }

            return fontInfo.Bold;
        }

        public int GetDefaultHorizontalSysFontId()
        {
            return defaultHorizontalSysFontId;
        }

        public int GetDefaultVerticalSysFontId()
        {
            return defaultVerticalSysFontId;
        }

        public int GetFontCount()
        {
            locker.AcquireReaderLock(-1);
            try
            {
                return fontInfoList.Count;
            }
            finally
            {
                locker.ReleaseReaderLock();
            }
        }

        public IntPtr GetFontFamily(int argId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argId);
            if (fontInfo == null)
            {
                return IntPtr.Zero;
            }

            return fontInfo.GPFontFamily;
        }

        public int GetFontIDOutTranslator(int argID)
        {
            // An id outside 1..1000 reads slot 0.
            int index = NormalizeTranslatorIndex(argID);
            return outFontIdTranslator[index];
        }

        public int GetFontIDInTranslator(int argID)
        {
            // The in-translator maps ids read from a file; ResetFontIdTranslator sets it so that
            // slot i maps to i + 1.
            return GetFontIDInTranslator(argID, FontIdInTranslator);
        }

        public int GetFontIDInTranslator(int argID, FontIdTranslator fontIdTranslator)
        {
            int index = NormalizeTranslatorIndex(argID);
            return fontIdTranslator.GetTranslation(index);
        }

        public string GetFontName(int argId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argId);
            if (fontInfo == null)
            {
                return null;
            }
            return fontInfo.Name;
        }

        /// <summary>
        /// Builds the format that GetFontIdFromFontProperties parses. For example, Arial at 12 with
        /// bold and underline gives "Arial, 12, Bold Underline". Rotation is not written, so
        /// reading the string back gives rotation 0. An unknown id yields an empty string.
        /// </summary>
        public string GetFontProperties(int argId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argId);
            if (fontInfo == null)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(fontInfo.Name);
            sb.Append(@", ");
            sb.Append(fontInfo.Size);

            if (fontInfo.Bold || fontInfo.Italic || fontInfo.UnderLine || fontInfo.StrikeOut)
            {
                sb.Append(@",");
                if (fontInfo.Bold)
                {
                    sb.Append(@" Bold");
                }
                if (fontInfo.Italic)
                {
                    sb.Append(@" Italic");
                }
                if (fontInfo.UnderLine)
                {
                    sb.Append(@" Underline");
                }
                if (fontInfo.StrikeOut)
                {
                    sb.Append(@" StrikeOut");
                }
            }

            return sb.ToString();
        }

        public TFontStyles GetFontStyles(int argId)
        {
            // An unknown id yields an empty style set.
            TFontStyles styles = new TFontStyles();

            SchDataFontInfo fontInfo = FindFontInfo(argId);
            if (fontInfo == null)
            {
                return styles;
            }

            if (fontInfo.UnderLine)
            {
                styles.Set(TFontStyle.fsUnderline);
            }
            if (fontInfo.Italic)
            {
                styles.Set(TFontStyle.fsItalic);
            }
            if (fontInfo.Bold)
            {
                styles.Set(TFontStyle.fsBold);
            }
            if (fontInfo.StrikeOut)
            {
                styles.Set(TFontStyle.fsStrikeOut);
            }

            return styles;
        }

        public bool GetItalic(int argId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argId);
            if (fontInfo == null)
            {
                return false;
            }

            return fontInfo.Italic;
        }

        public int GetRotation(int argId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argId);
            if (fontInfo == null)
            {
                return -1;
            }
            return fontInfo.Rotation;
        }

        public bool GetSaveFlag(int argId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argId);
            if (fontInfo == null)
            {
                return false;
            }

            return fontInfo.SaveFlag;
        }

        public int GetSize(int argId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argId);
            if (fontInfo == null)
            {
                return -1;
            }
            return fontInfo.Size;
        }

        public int GetState_DefaultHorizontalSysFontId()
        {
            // The GetState_ methods forward through an interface cast to the corresponding getters
            // above and add no logic of their own.
            return ((ISchDataFontManager)this).GetDefaultHorizontalSysFontId();
        }

        public int GetState_DefaultVerticalSysFontId()
        {
            return ((ISchDataFontManager)this).GetDefaultVerticalSysFontId();
        }

        public int GetState_FontCount()
        {
            return ((ISchDataFontManager)this).GetFontCount();
        }

        public int GetState_Rotation(int argnId)
        {
            return ((ISchDataFontManager)this).GetRotation(argnId);
        }

        public int GetState_Size(int argnId)
        {
            return ((ISchDataFontManager)this).GetSize(argnId);
        }

        public bool GetState_Italic(int argnId)
        {
            return ((ISchDataFontManager)this).GetItalic(argnId);
        }

        public bool GetState_Bold(int argnId)
        {
            return ((ISchDataFontManager)this).GetBold(argnId);
        }

        public bool GetState_UnderLine(int argnId)
        {
            return ((ISchDataFontManager)this).GetUnderLine(argnId);
        }

        public bool GetState_StrikeOut(int argnId)
        {
            return ((ISchDataFontManager)this).GetStrikeOut(argnId);
        }

        public bool GetState_SaveFlag(int argnId)
        {
            return ((ISchDataFontManager) this).GetSaveFlag(argnId);
        }

        public string GetState_FontName(int argnId)
        {
            return ((ISchDataFontManager)this).GetFontName(argnId);
        }

        public bool GetStrikeOut(int argId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argId);
            if (fontInfo == null)
            {
                return false;
            }
            return fontInfo.StrikeOut;
        }

        public bool GetUnderLine(int argId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argId);
            if (fontInfo == null)
            {
                return false;
            }
            return fontInfo.UnderLine;
        }

        // ReSharper disable once FunctionTooLong
        public bool Import_FromUser(ref int argFontID)
        {
            // The dialog is seeded from the current spec of argFontID. An unknown id falls back to
            // 10 pt, rotation 0 and Times New Roman.
            int size = -1;
            int rotation = -1;
            bool underLine = false;
            bool italic = false;
            bool bold = false;
            bool strikeOut = false;
            string name = null;
            ((ISchDataFontManager)this).GetFontSpec(argFontID, ref size, ref rotation, ref underLine, ref italic, ref bold, ref strikeOut, ref name);

            if (size == -1)
            {
                size = 10;
            }
            if (rotation == -1)
            {
                rotation = 0;
            }
            FontStyle style = FontStyle.Regular;
            if (italic)
            {
                style |= FontStyle.Italic;
            }
            if (underLine)
            {
                style |= FontStyle.Underline;
            }
            if (bold)
            {
                style |= FontStyle.Bold;
            }
            if (strikeOut)
            {
                style |= FontStyle.Strikeout;
            }
            if (string.IsNullOrEmpty(name))
            {
                name = @"Times New Roman";
            }
            // The seed font is disposed only after the dialog closes, and the chosen font is read
            // from the dialog before that.
            using (Font font = new Font(name, size, style, GraphicsUnit.Point))
            {
                FontDialog dialog = new FontDialog
                {
                    Font = font,
                    FontMustExist = true,
                    ShowEffects = true
                };
                using (dialog)
                {
                    if (dialog.ShowDialog() == DialogResult.Cancel)
                    {
                        return false;
                    }

                    // The dialog cannot change rotation, so the chosen font keeps the rotation of
                    // the original id. On cancel, argFontID is left unchanged.
                    argFontID = GetFontID((int)dialog.Font.SizeInPoints.RoundStd(), rotation, dialog.Font.Underline, dialog.Font.Italic, dialog.Font.Bold, dialog.Font.Strikeout, dialog.Font.Name);
                    return true;
                }
            }
        }

        public bool IsFontVertical(int argFontId)
        {
            SchDataFontInfo fontInfo = FindFontInfo(argFontId);
            // Only rotations of exactly 90 or 270 count as vertical; an unknown id counts as not
            // vertical.
            return fontInfo != null && (fontInfo.Rotation == 90 || fontInfo.Rotation == 270);
        }

        public void ResetFontIdTranslator()
        {
            ResetFontIdTranslator(FontIdInTranslator);
        }

        public void ResetFontIdTranslator(FontIdTranslator fontIdTranslator)
        {
            // Sets the mapping shifted by one: slot i, which is file id i + 1, maps to i + 1.
            for (int i = 0; i < CMaxFontCount; i++)
            {
                fontIdTranslator.SetTranslation(i, i + 1);
            }
        }

        // ReSharper disable once FunctionTooLong
        public void ResetSaveFlags()
        {
            // Before the flags are cleared, every export slot is reset to 1, so an unflagged font
            // is written as id 1.
            for (int i = 0; i < CMaxFontCount; i++)
            {
                outFontIdTranslator[i] = 1;
            }

            locker.AcquireReaderLock(-1);
            try
            {
                foreach (SchDataFontInfo info in fontInfoList)
                {
                    info.SaveFlag = false;
                }
            }
            finally
            {
                locker.ReleaseReaderLock();
            }
        }

        public void SetSaveFlag(int argFontId)
        {
            // Marks the font for export; an unknown id is ignored.
            SchDataFontInfo fontInfo = FindFontInfo(argFontId);
            if (fontInfo != null)
            {
                fontInfo.SaveFlag = true;
            }
        }

        public void SetFontIDOutTranslator(int argID, int argValue)
        {
            // An id outside 1..1000 writes to slot 0.
            int index = NormalizeTranslatorIndex(argID);
            outFontIdTranslator[index] = argValue;
        }

        public void SetFontIDInTranslator(int argID, int argValue)
        {
            SetFontIDInTranslator(argID, argValue, FontIdInTranslator);
        }

        public void SetFontIDInTranslator(int argID, int argValue, FontIdTranslator fontIdTranslator)
        {
            int index = NormalizeTranslatorIndex(argID);
            fontIdTranslator.SetTranslation(index, argValue);
        }

        // ReSharper disable once FunctionTooLong
        public void SetupTranslatorTableForExportToFile()
        {
            // Gives consecutive file ids to flagged fonts in list order. For example, flags on ids
            // 2 and 5 set slot 1 to 1 and slot 4 to 2, while the other slots keep their earlier
            // values. Call ResetSaveFlags first, then SetSaveFlag for each font in use, then this
            // method.
            locker.AcquireReaderLock(-1);
            try
            {
                int fIndex = 0;
                for(int i = 0; i < fontInfoList.Count; ++i)
                {
                    if(fontInfoList[i].SaveFlag)
                    {
                        ++fIndex;
                        outFontIdTranslator[i] = fIndex;
                    }
                }
            }
            finally
            {
                locker.ReleaseReaderLock();
            }
        }

        #endregion

        private int NormalizeFontSize(int value)
        {
            if (value < 0 && eventHandler != null)
            {
                return eventHandler.HandleFontSizeNormalizing(value);
            }
            return value;
        }

        #region -- internal methods --

        private void SetDefaultValues()
        {
            // Restores the in-translator mapping, then registers 10 pt Times New Roman at rotation
            // 0 and at rotation 90.
            ResetFontIdTranslator();
            defaultHorizontalSysFontId = ((ISchDataFontManager)this).GetFontID(10, 0, false, false, false, false, @"Times New Roman");
            defaultVerticalSysFontId = ((ISchDataFontManager)this).GetFontID(10, 90, false, false, false, false, @"Times New Roman");
        }

        private int NormalizeTranslatorIndex(int index)
        {
            // Turns a 1-based id into a 0-based slot. Ids out of range, such as 0 or 1001, map to
            // slot 0.
            int value = index;
            if (value < 1 || value > CMaxFontCount)
            {
                value = 1;
            }
            return value - 1;
        }

        private string ExtractNextTokenFromString(ref string value)
        {
            // For example, "  12 90 0" returns "12" and leaves " 90 0" in value. Only a space
            // character ends a token.
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            string ret = string.Empty;
            value = value.Trim();
            while (!string.IsNullOrEmpty(value) && value[0] != ' ')
            {
                ret = $@"{ret}{value[0]}";
                value = value.Substring(1);
            }
            return ret;
        }

        // ReSharper disable once RedundantAssignment
        // ReSharper disable once FunctionTooLong
        // ReSharper disable once ParameterHidesMember
        private void ParseFontStyles(string value, out bool underline, out bool italic, out bool bold, out bool strikeOut)
        {
            // Matches whole words without regard to case. Empty pieces from repeated spaces and
            // unknown words are ignored, and a null value gives all flags false.
            string[] items = value?.ToUpper().Split(' ') ?? new string[] {};
            
            underline = items.Contains(@"UNDERLINE");
            italic = items.Contains(@"ITALIC");
            bold = items.Contains(@"BOLD");
            strikeOut = items.Contains(@"STRIKEOUT");
        }

        // ReSharper disable once FunctionTooLong
        // ReSharper disable once RedundantAssignment
        // ReSharper disable once ParameterHidesMember
        private bool ParseFontProperties(string value, out string name, out int size, out string styles)
        {
            // Needs at least one comma, a non-empty name and a positive integer size. Fields after
            // the third are ignored, so "Arial" and "Arial, 0" both fail.
            name = string.Empty;
            size = 0;
            styles = string.Empty;
            
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            string[] items = value.Split(',');
            if (items.Length <= 1)
            {
                return false;
            }

            name = items[0].Trim();
            if (items.Length > 2)
            {
                styles = items[2].Trim();
            }

            return !string.IsNullOrEmpty(name) && int.TryParse(items[1].Trim(), out size) && size > 0;
        }

        // ReSharper disable once FunctionTooLong
        private SchDataFontInfo FindFontInfo(int fontId)
        {
            // Ids are 1-based, so 0 and negative ids return null without taking the lock.
            if (fontId <= 0)
            {
                return null;
            }

            locker.AcquireReaderLock(-1);
            try
            {
                // The count is checked inside the lock because FinalizeData can clear the list
                // from another thread.
                if (fontId > fontInfoList.Count)
                {
                    return null;
                }
                return fontInfoList[fontId - 1];
            }
            finally
            {
                locker.ReleaseReaderLock();
            }
        }

        // ReSharper disable once FunctionTooLong
        // ReSharper disable once ParameterHidesMember
        private int FindFontId(int size, int rotation, bool underLine, bool italic, bool bold, bool strikeOut, string name)
        {
            locker.AcquireReaderLock(-1);
            try
            {
                // A linear scan where the first match wins. Because the name comparison ignores
                // case, "arial" and "Arial" share one id, which keeps the spelling from its first
                // registration.
                for (int i = 0; i < fontInfoList.Count; i++)
                {
                    SchDataFontInfo info = fontInfoList[i];
                    if (info.Size == size &&
                        info.Rotation == rotation &&
                        info.UnderLine == underLine &&
                        info.Italic == italic &&
                        info.Bold == bold &&
                        info.StrikeOut == strikeOut &&
                        info.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    {
                        return i + 1;
                    }
                }
                return -1;
            }
            finally
            {
                locker.ReleaseReaderLock();
            }
        }

        // ReSharper disable once FunctionTooLong
        // ReSharper disable once ParameterHidesMember
        private int AddNewFont(int size, int rotation, bool underLine, bool italic, bool bold, bool strikeOut, string name)
        {
            locker.AcquireWriterLock(-1);
            try
            {
                // Returns -1 when the table is full.
                if (fontInfoList.Count >= CMaxFontCount)
                {
                    return -1;
                }

                SchDataFontInfo fontInfo = new SchDataFontInfo
                {
                    Size = size,
                    Rotation = rotation,
                    UnderLine = underLine,
                    Italic = italic,
                    Bold = bold,
                    StrikeOut = strikeOut,
                    Name = name,
                    GPFontFamily = CreateFontFamily(name)
                };
                // The new id equals the new count, which is the 1-based position just appended.
                fontInfoList.Add(fontInfo);
                return fontInfoList.Count;
            }
            finally
            {
                locker.ReleaseWriterLock();
            }
        }

        // ReSharper disable once ParameterHidesMember
        private IntPtr CreateFontFamily(string name)
        {
            if (eventHandler != null)
            {
                // The handler returns the family handle through the out parameter.
                IntPtr result;
                eventHandler.HandleFontCreating(name, out result);
                return result;
            }
            return IntPtr.Zero;
        }

        private void DestroyFontFamily(IntPtr fontFamily)
        {
            // Zero handles are skipped, so entries created without a handler need no destroy call.
            if (fontFamily != IntPtr.Zero && eventHandler != null)
            {
                eventHandler.HandleFontDestroying(fontFamily);
            }
        }
    #endregion
    }
}
