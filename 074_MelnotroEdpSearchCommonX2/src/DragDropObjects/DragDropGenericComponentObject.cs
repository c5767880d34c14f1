/*
 * A COM-visible value holder for one component being dragged. The constructor takes two
 * window-related handles and seven identifier strings; the strings stay fixed, and each getter
 * returns what was passed in. The handles, a cursor handle and three flags can be changed through
 * setters, so the code handling the drag can record its progress on the same object it reads.
 * Nothing is validated, so null strings and zero handles pass through unchanged.
 */
using System;
using System.Runtime.InteropServices;
using RT_DragDrop;
using RT_DragDrop2;

namespace Melnotro.Edp.Search.Common.X2.DragDropObjects
{
#pragma warning disable S3216 // "ComVisible(false)" should be used as a default
    // With ClassInterfaceType.None, COM clients reach this object only through the
    // IDragDropGenericComponentObject methods and get no generated class interface.
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
#pragma warning restore S3216 // "ComVisible(false)" should be used as a default
    public class DragDropGenericComponentObject: IDragDropGenericComponentObject
    {
        /// <summary>
        /// These identifiers are set only in the constructor and have no setters, so a new object
        /// is needed to drag a different component or revision.
        /// </summary>
        private readonly string vaultGuid;
        private readonly string symbolGuid;
        private readonly string symbolRevisionGuid;
        private readonly string templateGuid;
        private readonly string parameters;
        private readonly string footprintGuid;
        private readonly string footprintRevisionGuid;
        /// <summary>
        /// Both flags start false and change only through SetSymbolLoaded and SetSymbolDrawn; this
        /// class never sets them itself.
        /// </summary>
        private bool symbolLoaded = false;
        private bool symbolDrawn = false;
        /// <summary>
        /// Unlike the identifiers, both handles can be replaced after construction through
        /// SetDragImage and SetSourceWindow.
        /// </summary>
        private IntPtr dragImageHandler;
        private IntPtr sourceWindowHandle;
        /// <summary>
        /// Holds UIntPtr.Zero until SetCursor is called, because no constructor argument sets it.
        /// </summary>
        private UIntPtr cursorHandle;
        /// <summary>
        /// Defaults to false; only SetCancelDragDrop changes it.
        /// </summary>
        private bool cancelDragDrop;


        public DragDropGenericComponentObject(IntPtr dragImageHandler, IntPtr sourceWindowHandle, string vaultGuid, string symbolGuid, string symbolRevisionGuid, string templateGuid, string parameters,
            string footprintGuid, string footprintRevisionGuid)
        {
            this.dragImageHandler = dragImageHandler;
            this.sourceWindowHandle = sourceWindowHandle;

            this.vaultGuid = vaultGuid;
            this.symbolGuid = symbolGuid;
            this.symbolRevisionGuid = symbolRevisionGuid;
            this.templateGuid = templateGuid;
            this.parameters = parameters;
            this.footprintGuid = footprintGuid;
            this.footprintRevisionGuid = footprintRevisionGuid;
        }

        public string GetVaultGUID()
        {
            return vaultGuid;
        }

        public string GetSymbolGUID()
        {
            return symbolGuid;
        }

        public string GetSymbolRevisionGUID()
        {
            return symbolRevisionGuid;
        }

        public string GetTemplateGUID()
        {
            return templateGuid;
        }

        public string GetFootprintGUID()
        {
            return footprintGuid;
        }

        public string GetFootprintRevisionGUID()
        {
            return footprintRevisionGuid;
        }

        public string GetParameters()
        {
            return parameters;
        }

        public IntPtr GetDragImage()
        {
            return dragImageHandler;
        }

        public void SetDragImage(IntPtr value)
        {
            dragImageHandler = value;
        }

        public IntPtr GetSourceWindow()
        {
            return sourceWindowHandle;
        }

        public void SetSourceWindow(IntPtr value)
        {
            sourceWindowHandle = value;
        }

        public UIntPtr GetCursor()
        {
            return cursorHandle;
        }

        public void SetCursor(UIntPtr value)
        {
            cursorHandle = value;
        }

        public void SetCursorIndex(int argValue)
        {
        }

        public bool GetSymbolDrawn()
        {
            return symbolDrawn;
        }

        public void SetSymbolDrawn(bool argValue)
        {
            symbolDrawn = argValue;
        }

        public bool GetSymbolLoaded()
        {
            return symbolLoaded;
        }

        public void SetSymbolLoaded(bool argValue)
        {
            symbolLoaded = argValue;
        }

        public bool GetCancelDragDrop()
        {
            return cancelDragDrop;
        }

        public void SetCancelDragDrop(bool value)
        {
            cancelDragDrop = value;
        }
    }
}
