/*
 * Represents one page of generated output with its layout data and a metafile that can be drawn
 * onto a canvas handle. GeneratedPage fixes the drawing path: DrawOn goes through the Metafile
 * property, which asks the subclass for its metafile, while restoring and freeing stay empty. One
 * subclass wraps a GDI+ metafile in a cached adaptor. The other builds its metafile from a handle
 * or a file and can drop it again when the file can rebuild it.
 */
using System;
using DelphiObjects_Interfaces;
using System.IO;
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal abstract class GeneratedPage : Connective
    {
        public RT_Outputs.ILocatedHyperlinkList Hyperlinks { get; set; }
        public RT_Outputs.TDocumentOutputValues DocumentData { get; set; }
        public string UniqueKey { get; set; }
        public rt_basic.TRect TileRectangle { get; set; }
        public rt_basic.TRect MappedBoundingRect;
        public rt_basic.TRect SourceBoundingRect;
        public RT_Outputs.TInputValues InputValues { get; set; }
        public uint WindowWidth { get; set; }
        public uint WindowHeight { get; set; }
        public rt_basic.TRect ViewPort { get; set; }
        public Basic.TPoint BoardOffSet { get; set; }
        public int MaxYExtent { get; set; }
        public OutputConfiguration OutputConfiguration { get; set; }

        protected abstract IMetafile GetMetafile();

        /// <summary>
        /// The page has no owner and reports itself as an abstract object. Both bounding rectangles
        /// start as all zeros.
        /// </summary>
        public GeneratedPage(OutputConfiguration aOutputConfiguration) : base((Connective) null)
        {
            ObjectKind = TWorkspaceObjectId.eIdAbstractObject;
            OutputConfiguration = aOutputConfiguration;
            MappedBoundingRect = new rt_basic.TRect { Left = 0, Top = 0, Right = 0, Bottom = 0 };
            SourceBoundingRect = new rt_basic.TRect { Left = 0, Top = 0, Right = 0, Bottom = 0 };
        }

        protected override IAdapter DoCreateAdapter() => new GeneratedPageAdapter(this);

        public IMetafile Metafile
        {
            // Evaluated on every access, so in GeneratedPageOnMetafile reading it can reload a
            // freed metafile.
            get { return GetMetafile(); }
        }

        public void DrawOnAndReleaseMetafile(IntPtr canvas, rt_basic.TRect drawRect)
        {
            // Drawing must come first: in GeneratedPageOnMetafile, freeing before drawing would
            // only make DrawOn restore the metafile again.
            DrawOn(canvas, drawRect);
            FreeMetafileIfPossible();
        }

        public virtual void DrawOn(IntPtr canvas, rt_basic.TRect drawRect)
        {
            Metafile.Draw(canvas, drawRect);
        }

        // This generic version is intentionally empty.
        public virtual void RestoreMetafileIfNeeded()
        {
        }

        // This generic version is intentionally empty.
        public virtual void FreeMetafileIfPossible()
        {
        }
    }

    internal class GeneratedPageOnGdiPlusMetafile : GeneratedPage
    {
        public IGdiPlusMetafile GdiPlusMetafile { get; set; }

        public GeneratedPageOnGdiPlusMetafile(OutputConfiguration aOutputConfiguration)
            : base(aOutputConfiguration)
        {
            fMetafileAdaptor = null;
        }

        private IMetafile fMetafileAdaptor;
        protected override IMetafile GetMetafile()
        {
            // The adaptor is built on first access and then reused, so replacing GdiPlusMetafile
            // afterwards does not change what Metafile returns.
            if (fMetafileAdaptor == null)
                fMetafileAdaptor = DelphiServiceConcentrator.Instance.DelphiObjectFactory()
                                           .CreateGdiPlusMetafile(GdiPlusMetafile);
            return fMetafileAdaptor;
        }

        public override void DrawOn(IntPtr canvas, rt_basic.TRect drawRect)
        {
            // Unlike GetMetafile, this builds a fresh adaptor on every call. Drawing therefore
            // always uses the current GdiPlusMetafile and leaves the cached adaptor untouched.
            var lMetafile = DelphiServiceConcentrator.Instance.DelphiObjectFactory()
                                  .CreateGdiPlusMetafile(GdiPlusMetafile);
            lMetafile.Draw(canvas, drawRect);
        }
    }

    internal class GeneratedPageOnMetafile : GeneratedPage
    {
        public IntPtr MetafileHandle;
        public string MetafileName;
        private int fMMWidth;
        public int MMWidth
        {
            get { return fMMWidth; }
            set { SetMMWidth(value); }
        }
        private int fMMHeight;
        public int MMHeight
        {
            get { return fMMHeight; }
            set { SetMMHeight(value); }
        }
        private IMetafile fMetafile;

        public GeneratedPageOnMetafile(OutputConfiguration aOutputConfiguration)
            : base(aOutputConfiguration)
        {
            fMetafile = null;
            MetafileHandle = IntPtr.Zero;
            MetafileName = string.Empty;
            fMMWidth = 0;
            fMMHeight = 0;
        }

        /// <summary>
        /// Stores the size and pushes it to a live metafile. If none is loaded,
        /// RestoreMetafileIfNeeded applies the stored size later, provided it is non-zero.
        /// </summary>
        private void SetMMWidth(int aValue)
        {
            fMMWidth = aValue;
            if (fMetafile != null)
                fMetafile.SetMMWidth(fMMWidth);
        }

        private void SetMMHeight(int aValue)
        {
            fMMHeight = aValue;
            if (fMetafile != null)
                fMetafile.SetMMHeight(fMMHeight);
        }

        protected override IMetafile GetMetafile()
        {
            RestoreMetafileIfNeeded();
            return fMetafile;
        }

        public override void RestoreMetafileIfNeeded()
        {
            if (fMetafile != null)
                return;
            // The metafile is built from MetafileHandle first. Content is loaded from MetafileName
            // only when the handle is zero and that name is a file that exists; otherwise the
            // metafile stays as created from the handle.
            fMetafile = DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreateMetafile(MetafileHandle);
            if ((MetafileHandle == IntPtr.Zero) && (!String.IsNullOrEmpty(MetafileName)) && (File.Exists(MetafileName)))
                fMetafile.LoadFromFile(MetafileName);
            // Zero means unset and is not passed on.
            if (fMMWidth != 0)
                fMetafile.SetMMWidth(fMMWidth);
            if (fMMHeight != 0)
                fMetafile.SetMMHeight(fMMHeight);
        }

        public override void FreeMetafileIfPossible()	// safe method - it does not free permanent metafile
        {
            // With no file name, the metafile is kept, since nothing could rebuild it.
            if ((fMetafile != null) && (!String.IsNullOrEmpty(MetafileName)))
                fMetafile = null;	// as the content can be restored from the file ...
        }
    }
}
