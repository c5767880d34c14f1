namespace Melnotro.Sch.DataModel.EngineObjects
{
    using ITextFrame = SCHInterfaces.ITextFrame;
    using Melnotro.Edp.Classes.StringParameters;
    using Melnotro.Sch.Base.Cache;
    using Melnotro.Sch.Base.Debug;
    using Melnotro.Edp.Classes.Utils;
    using Melnotro.Sch.Base.Utils;
    using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
    using Melnotro.Sch.DataModel.EngineObjects.Utils;
    using Melnotro.Sch.DataModel.EngineObjects.Utils.TextReference;
    using Melnotro.Sch.DataModel.FontManager;
    using Melnotro.Sch.DataModel.Objects;
    using Basic;
    using rt_basic;
    using RT_Workspace;
    using SCHInterfaces;
    using System;
    using System.Collections.Generic;

    using Rt_Schematic;

    /// <summary>
    /// Defines the <see cref="SchTextFrame" />
    /// </summary>
    public class SchTextFrame : SchRectangle, ISch_TextFrame, ITextFrame
    {
        /// <summary>
        /// These three fields are view state kept only on this wrapper. They are not hashed and not
        /// copied to clones.
        /// </summary>
        private bool isMouseOver;
        private int lastMouseOverRect;
        private bool repaintAfterMouseMove;

        /// <summary>
        /// Gets the DataObject
        /// </summary>
        public SchDataTextFrame DataObject => GetDataObject() as SchDataTextFrame;

        /// <summary>
        /// Defines the textReferenceItems
        /// </summary>
        private readonly List<TextReferenceItem> textReferenceItems = new List<TextReferenceItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SchTextFrame"/> class.
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="SchDataTextFrame"/></param>
        protected SchTextFrame(SchDataTextFrame dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// The Create
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="SchDataTextFrame"/></param>
        /// <returns>The <see cref="SchTextFrame"/></returns>
        public static SchTextFrame Create(SchDataTextFrame dataObject)
        {
            var sch = new SchTextFrame(dataObject);
            sch.Init();

            return sch;
        }

        /// <summary>
        /// The CreateInstance
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="object"/></param>
        /// <returns>The <see cref="SchBasicContainer"/></returns>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataTextFrame);
        }

        /// <summary>
        /// The SetFromParameters
        /// </summary>
        /// <param name="parameters">The parameters <see cref="Dictionary{string, string}" /></param>
        /// <returns>The <see cref="bool"/></returns>
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            return base.SetFromParameters(parameters) |
                   parameters.Process("LongString", (string v) => this.DataObject.SetText(v)) |
                   parameters.Process("TextColor", (uint v) => this.DataObject.SetTextColor(v)) |
                   parameters.Process("FontID", (string v) =>
                   {
                       // An ID of zero or less means the description did not match a font, and the
                       // current font is kept.
                       var id = SchDataFontManager.Instance.GetFontIdFromDescription(v);
                       if (id > 0)
                       {
                           this.DataObject.SetFontID(id);
                       }
                   }) |
                   parameters.Process("ShowBorder", (bool v) => this.DataObject.SetShowBorder(v), () => this.DataObject.GetShowBorder()) |
                   parameters.Process("Alignment", (int v) => this.DataObject.SetAlignment((THorizontalAlign)v)) |
                   parameters.Process("WordWrap", (bool v) => this.DataObject.SetWordWrap(v), () => this.DataObject.GetWordWrap()) |
                   parameters.Process("ClipToRect", (bool v) => this.DataObject.SetClipToRect(v), () => this.DataObject.GetClipToRect()) |
                   parameters.Process("TextMargin", (int v) => this.DataObject.SetTextMargin(v));
        }

        /// <summary>
        /// The SetState_FontId
        /// </summary>
        /// <param name="value">The value <see cref="int"/></param>
        public void SetState_FontId(int value)
        {
            this.DataObject.SetFontID(value);
        }

        /// <summary>
        /// The SetState_TextColor
        /// </summary>
        /// <param name="value">The value <see cref="uint"/></param>
        public void SetState_TextColor(uint value)
        {
            this.DataObject.SetTextColor(value);
        }

        /// <summary>
        /// The SetState_Text
        /// </summary>
        /// <param name="text">The text<see cref="string"/></param>
        public override void SetState_Text(string text)
        {
            this.DataObject.SetText(text ?? string.Empty);
        }

        /// <summary>
        /// The SetState_Alignment
        /// </summary>
        /// <param name="value">The value <see cref="THorizontalAlign"/></param>
        public void SetState_Alignment(THorizontalAlign value)
        {
            this.DataObject.SetAlignment(value);
        }

        /// <summary>
        /// The SetState_WordWrap
        /// </summary>
        /// <param name="value">The value <see cref="bool"/></param>
        public void SetState_WordWrap(bool value)
        {
            this.DataObject.SetWordWrap(value);
        }

        /// <summary>
        /// The SetState_ShowBorder
        /// </summary>
        /// <param name="value">The value <see cref="bool"/></param>
        public virtual void SetState_ShowBorder(bool value)
        {
            this.DataObject.SetShowBorder(value);
        }

        /// <summary>
        /// The SetState_ClipToRect
        /// </summary>
        /// <param name="value">The value <see cref="bool"/></param>
        public void SetState_ClipToRect(bool value)
        {
            this.DataObject.SetClipToRect(value);
        }

        /// <summary>
        /// The SetState_EncodedText
        /// </summary>
        /// <param name="value">The value<see cref="string"/></param>
        public void SetState_EncodedText(string value)
        {
            this.DataObject.SetEncodedText(value ?? string.Empty);
        }

        /// <summary>
        /// The SetState_TextMargin
        /// </summary>
        /// <param name="value">The value <see cref="int"/></param>
        public void SetState_TextMargin(int value)
        {
            this.DataObject.SetTextMargin(value);
        }

        /// <summary>
        /// The SetState_LastMouseOverRect
        /// </summary>
        /// <param name="value">The value<see cref="int"/></param>
        public void SetState_LastMouseOverRect(int value)
        {
            this.lastMouseOverRect = value;
        }

        /// <summary>
        /// The GetState_FontId
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        public int GetState_FontId()
        {
            return this.DataObject.GetFontID();
        }

        /// <summary>
        /// The GetState_TextColor
        /// </summary>
        /// <returns>The <see cref="uint"/></returns>
        public uint GetState_TextColor()
        {
            return this.DataObject.GetTextColor();
        }

        /// <summary>
        /// The GetState_Text
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string GetState_Text()
        {
            return this.DataObject.GetText();
        }

        /// <summary>
        /// The GetState_Alignment
        /// </summary>
        /// <returns>The <see cref="THorizontalAlign"/></returns>
        public THorizontalAlign GetState_Alignment()
        {
            return this.DataObject.GetAlignment();
        }

        /// <summary>
        /// The GetState_WordWrap
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool GetState_WordWrap()
        {
            return this.DataObject.GetWordWrap();
        }

        /// <summary>
        /// The GetState_ShowBorder
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool GetState_ShowBorder()
        {
            return this.DataObject.GetShowBorder();
        }

        /// <summary>
        /// The GetState_ClipToRect
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool GetState_ClipToRect()
        {
            return this.DataObject.GetClipToRect();
        }

        /// <summary>
        /// The GetState_EncodedText
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public string GetState_EncodedText()
        {
            return this.DataObject.GetEncodedText();
        }

        /// <summary>
        /// The GetState_TextMargin
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        public int GetState_TextMargin()
        {
            return this.DataObject.GetTextMargin();
        }

        /// <summary>
        /// The text's margins from the frame's four edges: its one margin on each side.
        /// </summary>
        public Basic.TCoordRect GetState_TextMargins()
        {
            var margin = this.DataObject.GetTextMargin();
            return new Basic.TCoordRect { x1 = margin, y1 = margin, x2 = margin, y2 = margin };
        }

        /// <summary>
        /// The GetState_DisplayString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public string GetState_DisplayString()
        {
            // The evaluator is bound to the owning document. Without one, the raw text is shown.
            string value = DocumentUtils.GetParameterEvaluator(this.GetOwnerDocumentExt())?.Evaluate((ISch_TextFrame)this, true) ?? DataObject.GetText();
            // Do not let an evaluator return null or empty strings, fall back to text instead
            return string.IsNullOrEmpty(value) ? DataObject.GetText() : value;
        }

        /// <summary>
        /// The GetState_LastMouseOverRect
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        public int GetState_LastMouseOverRect()
        {
            return this.lastMouseOverRect;
        }

        /// <summary>
        /// The CheckAndReportIfContainsAnyReferenceItems
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool CheckAndReportIfContainsAnyReferenceItems()
        {
            // After a mouse-move repaint, the cached items are reused once and the flag is
            // cleared, unless a recalculation was forced. In all other cases the items are rebuilt
            // from the text.
            if (this.repaintAfterMouseMove && textReferenceItems.Count > 0 && !DataObject.ForceCalculateReferenceItems)
            {
                this.repaintAfterMouseMove = false;
                // The count is already known to be above zero here, so this always returns true.
                return textReferenceItems.Count > 0;
            }
            else
            {
                DataObject.ForceCalculateReferenceItems = false;
                this.ClearTextReferenceItems();
                var document = this.GetOwnerDocumentExt();
                if (document == null)
                {
                    return false;
                }
                // Harness documents are parsed without looking up a project.
                if (document is ISchHarnessDocument)
                {
                    return TextObjectParser.Process(this);
                }
                string documentName = document.GetState_DocumentName();
                IProjectReference projectCache = IoCProvider.Resolve<IProjectReference>();
                string projectName = projectCache.FindProject(documentName);
                // Other documents need a flattened project before references can be resolved, so
                // there is no result until the project has been compiled.
                if (projectCache.GetFlattenedDocument(projectName) == null)
                {
                    return false;
                }
                return TextObjectParser.Process(this);
            }
        }

        /// <summary>
        /// The CalculateFrameSize
        /// </summary>
        /// <param name="graphicalInterface">The graphicalInterface<see cref="ISCH_GraphicalViewInterface"/></param>
        public void CalculateFrameSize(ISCH_GraphicalViewInterface graphicalInterface)
        {
            int width = 0;
            int height = 0;
            TLocation location = new TLocation
            {
                X = 0,
                Y = 0
            };
            string text = DataObject.GetText();
            // Splitting on each character of the newline gives an empty piece between CR and LF on
            // Windows. That piece still adds its height.
            char[] separator = Environment.NewLine.ToCharArray();
            foreach (string line in text.Split(separator))
            {
                TCoordRect lineBounds = default;
                graphicalInterface.GetStringMaxMin(location, line, this.DataObject.GetFontID(), ref lineBounds);
                if (width < lineBounds.Right)
                {
                    width = lineBounds.Right;
                }
                height += lineBounds.Top;
            }
            // Padding: width grows by 5% and height by 20%. For example, 200 and 100 become 210
            // and 120.
            width = (int)(width * 1.05).RoundStd();
            height = (int)(height * 1.2).RoundStd();
            TLocation frameLocation = this.DataObject.GetLocation();
            int marginMils = this.DataObject.GetTextMargin();
            this.DataObject.SetCorner(
                new TLocation()
                {
                    X = frameLocation.X + marginMils * 2 + width,
                    Y = frameLocation.Y + marginMils * 2 + height
                }
            );
        }

        /// <summary>
        /// The GetState_IdentifierString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string GetState_IdentifierString()
        {
            string identifier = DataObject.GetText();
            // The identifier is at most 80 characters and only the first line.
            identifier = identifier.Substring(0, (identifier.Length < 80) ? identifier.Length : 80);
            int crIndex = identifier.IndexOf('\r');
            if (crIndex != -1)
            {
                identifier = identifier.Substring(0, crIndex);
            }
            int lfIndex = identifier.IndexOf('\n');
            if (lfIndex != -1)
            {
                identifier = identifier.Substring(0, lfIndex);
            }
            return identifier;
        }

        /// <summary>
        /// The AddFieldsToHash
        /// </summary>
        /// <param name="parameters">The parameters<see cref="IList{string}"/></param>
        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);
            this.AddFieldToHash(parameters, "FontId", DataObject.GetFontID());
            this.AddFieldToHash(parameters, "TextColor", DataObject.GetTextColor());
            this.AddFieldToHash(parameters, "Alignment", (int)DataObject.GetAlignment());
            this.AddFieldToHash(parameters, "WordWrap", DataObject.GetWordWrap());
            this.AddFieldToHash(parameters, "ShowBorder", DataObject.GetShowBorder());
            this.AddFieldToHash(parameters, "ClipToRect", DataObject.GetClipToRect());
            // A digest of the encoded text is hashed instead of the full text, which keeps the
            // hash entry short.
            this.AddFieldToHash(parameters, "LongString", this.GetState_EncodedText().FullStringMD5Digest());
            this.AddFieldToHash(parameters, "TextMargin", DataObject.GetTextMargin());
        }

        /// <summary>
        /// The GetState_ObjectId
        /// </summary>
        /// <returns>The <see cref="TObjectId"/></returns>
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eTextFrame;
        }

        /// <summary>
        /// The Import_FromUser
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public override bool Import_FromUser()
        {
            throw new NotImplementedException(this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// The SetState_IsMouseOver
        /// </summary>
        /// <param name="value">The value<see cref="bool"/></param>
        public void SetState_IsMouseOver(bool value)
        {
            this.isMouseOver = value;
        }

        /// <summary>
        /// The SetState_RepaintAfterMouseMove
        /// </summary>
        /// <param name="value">The value<see cref="bool"/></param>
        public void SetState_RepaintAfterMouseMove(bool value)
        {
            this.repaintAfterMouseMove = value;
        }

        /// <summary>
        /// The GetState_IsMouseOver
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool GetState_IsMouseOver()
        {
            return this.isMouseOver;
        }

        /// <summary>
        /// The GetState_NeedRepaintOnMouseMove
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool GetState_NeedRepaintOnMouseMove()
        {
            return DataObject.HasReferences();
        }

        /// <summary>
        /// The GetState_TextReferenceItemCount
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        public int GetState_TextReferenceItemCount()
        {
            return this.textReferenceItems.Count;
        }

        /// <summary>
        /// The GetState_TextReferenceItem
        /// </summary>
        /// <param name="index">The index<see cref="int"/></param>
        /// <returns>The <see cref="ITextReferenceItem"/></returns>
        public ITextReferenceItem GetState_TextReferenceItem(int index)
        {
            // The index is 0-based and is not range-checked; an out-of-range value throws from the
            // list.
            return this.textReferenceItems[index];
        }

        /// <summary>
        /// The GetState_RepaintAfterMouseMove
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool GetState_RepaintAfterMouseMove()
        {
            return this.repaintAfterMouseMove;
        }

        /// <summary>
        /// The AddTextReferenceItem
        /// </summary>
        /// <param name="item">The item<see cref="TextReferenceItem"/></param>
        public void AddTextReferenceItem(TextReferenceItem item)
        {
            textReferenceItems.Add(item);
            // Plain-text items are kept only in this list; only real references are also recorded
            // on the data object.
            if (!item.GetState_IsText())
            {
                DataObject.AddReferenceItem(item);
            }
        }

        private void ClearTextReferenceItems()
        {
            textReferenceItems.Clear();
            DataObject.ClearReferenceItems();
        }
    }
}
