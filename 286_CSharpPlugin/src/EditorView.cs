namespace CSharpPlugin
{
    using DXP;
    using RT_ClientServerInterface;
    using RT_MBA.Document;
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using rt_basic;
    using System.IO;
    using CSharpPlugin.Utils;
    using RT_DragDrop;
    using RT_MBA.Command;
    using RT_MBA2.SDK;

    /// <summary>
    /// Реализация визуального представления редактора документа MBA2.
    /// Обеспечивает взаимодействие между клиентской частью Melnotro и серверной частью документа.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class EditorView : ServerDocumentEditorView, IDragDropTarget, IMBA2_SDK_DocumentView
    {
        /// <summary>
        /// Имя класса для регистрации представления документа.
        /// </summary>
        public const string ViewName = "DocumentView";

        /// <summary>
        /// Backs the view-state, screenshot and state-restore calls; it is set once in the
        /// constructor.
        /// </summary>
        private DocumentViewInstance viewInstance;

        public EditorView(ServerEditorForm argFrm,
                          string argViewName,
                          IServerDocument argOwnerDocument,
                          DocumentViewInstance viewInstance)
            : base(argFrm, argViewName, argOwnerDocument)
        {
            this.viewInstance = viewInstance;
        }

        /// <summary>
        /// Обработчик события завершения перетаскивания в пределах представления документа.
        /// </summary>
        /// <param name="argDragDropInfo">Информация о перетаскиваемом объекте</param>
        public void HandleDragDrop([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo)
        {
            if (argDragDropInfo is IDocumentDragDropInfo dragInfo)
            {
                // The document's view instance is read and discarded, and the cast assumes the
                // owner is a CSharpPlugin.Document.
                _ = (GetOwnerDocument() as CSharpPlugin.Document).DocumentViewInstance;

                string fileName = dragInfo.GetDocumentPath();
                string docKind = dragInfo.GetDocumentKind();

                // Drops whose path does not exist on disk are ignored silently.
                if (File.Exists(fileName))
                {
                    string importPart = null;
                    // Only PCB and MultiBoardAssembly kinds map to an import part; any other kind
                    // leaves importPart null and nothing is sent.
                    switch (docKind)
                    {
                        case "PCB":
                            importPart = "PCB";
                            break;
                        case "MultiBoardAssembly":
                            importPart = "MBA";
                            break;
                        default:
                            break;
                    }

                    if (!string.IsNullOrEmpty(importPart))
                    {
                        // Parameters are pipe-separated Key=Value pairs, e.g.
                        // "Part=PCB|FileName=C:\a.PcbDoc".
                        var par = "Part=" + importPart + "|FileName=" + fileName;
                        // If there is no client, the current view argument is null.
                        DXP.Utils.MessageRouterSendCommandToModule("MultiBoardAssembly:ImportPart", par, GlobalVars.Client?.GetCurrentView());
                    }
                }
            }
        }

        /// <summary>
        /// Обработчик события входа перетаскиваемого объекта в пределы представления документа.
        /// </summary>
        /// <param name="argDragDropInfo">Информация о перетаскиваемом объекте</param>
        public void HandleDragEnter([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo)
        {
        }

        /// <summary>
        /// Обработчик события выхода перетаскиваемого объекта за пределы представления документа.
        /// </summary>
        /// <param name="argDragDropInfo">Информация о перетаскиваемом объекте</param>
        public void HandleDragLeave([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo)
        {
        }

        /// <summary>
        /// Обработчик события, возникающего при перемещении перетаскиваемого объекта в пределах представления документа.
        /// </summary>
        /// <param name="argDragDropInfo">Информация о перетаскиваемом объекте</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("REFACTOR", "S4200:Native methods should be wrapped", Justification = "<Ожидание>")]
        public void HandleDragOver([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo)
        {
            if (argDragDropInfo is IDocumentDragDropInfo dragInfo)
            {
                string docKind = dragInfo.GetDocumentKind();

                // Only PCB drags get an explicit arrow cursor; other kinds keep whatever cursor
                // the drag source set.
                if (docKind == "PCB")
                {
                    var hCursor = System.Windows.Forms.Cursors.Arrow.Handle;
                    // The cursor handle is narrowed to 32 bits before being wrapped for the
                    // interface.
                    var ptr = new UIntPtr((uint)hCursor);

                    dragInfo.SetCursor(ptr);
                }
            }
        }

        /// <summary>
        /// Обработчик события, возникающего при рисовании в представлении документа во время перетаскивания объекта.
        /// </summary>
        /// <param name="argDragDropInfo">Информация о перетаскиваемом объекте</param>
        /// <param name="argMsg">Сообщение</param>
        public void HandleDragPaint([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo, TMsg argMsg)
        {
        }

        /// <summary>
        /// Обработчик нажатия клавиши.
        /// </summary>
        /// <param name="argDragDropInfo">Информация о перетаскиваемом объекте</param>
        /// <param name="argKey">Код клавиши</param>
        /// <param name="argShift">Состояние Shift, Ctrl, Alt</param>
        /// <returns>true, если была обработана нажатая клавиша, false в противном случае</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        public bool HandleKeyPress([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo, int argKey, TShiftState argShift)
        {
            // Key presses are never consumed during a drag, so they always fall through to other
            // handlers.
            return false;
        }

        /// <summary>
        /// Возвращает сериализованное текущее состояние документа.
        /// </summary>
        /// <returns>Строка, описывающая состояние документа (может быть пустой, если документ не имеет настроек)</returns>
        public string GetFullViewState()
        {
            return viewInstance.GetViewState();
        }

        /// <summary>
        /// Сохраняет снимок файла документа.
        /// Изображение сохраняется в форматах BMP или PNG.
        /// </summary>
        /// <param name="argFileName">Полный путь к файлу, с указанием расширения (определяет формат изображения - BMP или PNG)</param>
        public void SaveScreenshot(string argFileName)
        {
            viewInstance.SaveScreenshot(argFileName);
        }

        /// <summary>
        /// Restores the state string produced by GetFullViewState.
        /// </summary>
        public void SetFullViewState(string argState)
        {
            viewInstance.SetViewState(argState);
        }
    }
}
