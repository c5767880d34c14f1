/*
 * Shows schematic library symbols in a painter created by the schematic server and hosted in a
 * WinForms placeholder. UpdateView creates the painter and its external component on first use,
 * resolves the component name, counts the component's parts from a temporary copy, builds one
 * bottom tab per part and shows part 1. Switching tabs repaints the chosen part by its 1-based
 * index. The parent holds either the tab control, when there is more than one part, or the
 * bordered placeholder alone, and the placeholder is moved between them. The painter and the
 * selection manager are linked under this preview's Id, and Dispose undoes that link.
 */
using DXP;
using Melnotro.SCH;
using System.IO;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.RevisionAspects.Classes.Args;
using VaultExplorer.Common.RevisionAspects.Utils;

using TabControl = System.Windows.Forms.TabControl;
using TabPage = System.Windows.Forms.TabPage;
using UserControl = System.Windows.Forms.UserControl;
using TabControlEventArgs = System.Windows.Forms.TabControlEventArgs;
using Cursors = System.Windows.Forms.Cursors;
using SystemColors = System.Drawing.SystemColors;
using Point = System.Drawing.Point;

namespace VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews
{
    public class PreviewSchLib : PreviewBaseClass
    {
        /// <summary>
        /// placeholderControl hosts the external form. The bordered control wraps it with 1 pixel
        /// of padding and is the control that moves between the parent and the selected tab page.
        /// </summary>
        private readonly UserControl placeholderControl = new UserControl();
        private readonly UserControl placeholderControlWithBorder = new UserControl();
        private TabControl tabControl;

        private IExternalForm currentExternalForm;
        private IComponentPainterView componentPainter;
        private ModelEditorSelectionListener selectionListener;
        /// <summary>
        /// Part count from the last successful UpdateView. It is null when the server or the
        /// component could not be loaded.
        /// </summary>
        private int? partCount;

        protected override string PreviewName => "symbol";
        private ISch_ServerInterface Server => Helpers.SchServer;
        protected override IExternalForm CurrentExternalForm
        {
            get
            {
                // Created on first access only. If the painter is not an IExternalForm, the field
                // stays null, so the next access asks the server for a new painter.
                if (currentExternalForm == null && Server != null)
                {
                    componentPainter = Server.CreateComponentPainter();
                    currentExternalForm = componentPainter as IExternalForm;
                    if (componentPainter != null &&
                        currentExternalForm != null &&
                        SelectionManager != null)
                    {
                        // The painter reports to a notifier built from the manager and this
                        // preview's Id. The listener registered under the same Id forwards pin
                        // selection events to ModelPinSelectionChanged.
                        var notifier = new ModelEditorSelectionNotifier(SelectionManager, Id);
                        componentPainter.RegisterListener(notifier);

                        selectionListener = new ModelEditorSelectionListener();
                        selectionListener.ModelPinSelectionChanged += ModelPinSelectionChanged;

                        SelectionManager.RegisterSelectionListener(selectionListener, Id);
                    }
                }
                return currentExternalForm;
            }
        }

        public PreviewSchLib(string serverName, IModelEditorSelectionManager selectionManager)
            : base(serverName, selectionManager)
        {
            DrawBorder = false;
        }

        private void ModelPinSelectionChanged(object sender, PinSelectionChangedArgs e)
        {
            componentPainter?.ShowPinsAsSelected(string.Empty);
        }

        private void InitializeTabControl()
        {
            ParentUserControl.SuspendLayout();
            // The tab control and the placeholder nesting are built once. Later calls only
            // reattach the tab control to the parent and hook no extra Selected handler.
            if (tabControl == null)
            {
                placeholderControl.Dock = System.Windows.Forms.DockStyle.Fill;

                placeholderControlWithBorder.Padding = new System.Windows.Forms.Padding(1);
                placeholderControlWithBorder.Controls.Add(placeholderControl);
                placeholderControlWithBorder.Dock = System.Windows.Forms.DockStyle.Fill;


                tabControl = new TabControl();
                tabControl.BackColor = SystemColors.Control;
                tabControl.Cursor = Cursors.Arrow;
                tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
                tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
                tabControl.Location = new Point(11, 74);
                tabControl.Margin = new System.Windows.Forms.Padding(11, 5, 11, 5);
                tabControl.Padding = new Point(0);
                tabControl.Name = "tabControl";
                tabControl.TabIndex = 6;
                tabControl.Selected += TabControlSelectedPageChanged;
            }
            AttachControlToParent(tabControl);
            ParentUserControl.ResumeLayout();
        }

        /// <summary>
        /// Can be called many times: the external component is created only once, inside
        /// placeholderControl. It returns false when no external form exists or when an exception
        /// is logged. Each successful call also reattaches the tab control.
        /// </summary>
        protected override bool InitialiseExternalFormComponent()
        {
            bool result = false;
            try
            {
                if (CurrentExternalComponent == null)
                {
                    if (CurrentExternalForm == null)
                    {
                        return false;
                    }
                    CurrentExternalComponent = new ExternalFormComponent(placeholderControl);
                    CurrentExternalComponent.SetExternalForm(CurrentExternalForm);
                }
                LabelNostStarted.Visible = false;
                result = true;
            }
            catch (System.Exception ex)
            {
                Logger.Debug(ex);
            }

            if (result)
            {
                InitializeTabControl();
            }
            return result;
        }

        private void TabControlSelectedPageChanged(object sender, TabControlEventArgs e)
        {
            if (e.TabPage != null)
            {
                // Tabs are 0-based but parts start at 1, so the second tab (index 1) shows part 2.
                InternalUpdateView(ComponentName, ModelPath, e.TabPageIndex + 1);
            }
        }

        /// <summary>
        /// If setup fails, the base view is updated with an empty component name and no tabs are
        /// built.
        /// </summary>
        public override void UpdateView(string modelPath, string componentName)
        {
            // if InitialiseExternalFormComponent has not been called yet OR
            // CurrentExternalForm is not created yet OR the init was not successfull we should just call the base function.
            if (!InitialiseExternalFormComponent())
            {
                base.UpdateView(modelPath, "");
                return;
            }

            // An empty or whitespace name falls back to the model file name, so
            // "C:\Libs\Resistors.SchLib" gives "Resistors". The steps after base.UpdateView read
            // ComponentName and ModelPath, not the arguments.
            var tmpComponent = string.IsNullOrWhiteSpace(componentName) ? Path.GetFileNameWithoutExtension(modelPath) : componentName;
            base.UpdateView(modelPath, tmpComponent);

            partCount = GetComponentPartsCount();
            FillComponentParts(partCount);
            InternalUpdateView(ComponentName, ModelPath, 1);
        }

        private void InternalUpdateView(string componentName, string modelPath, int i)
        {
            ParentUserControl.SuspendLayout();
            // With several parts, the bordered placeholder is added to the selected page; adding
            // it to a new collection takes it away from its old parent. With one part or none,
            // forceReset leaves the placeholder as the parent's only child and drops the tab
            // control.
            if (tabControl.TabCount > 1 && tabControl.SelectedTab != null)
            {
                AttachControlToParent(tabControl);
                tabControl.SelectedTab.Controls.Add(placeholderControlWithBorder);
            }
            else
            {
                AttachControlToParent(placeholderControlWithBorder, true);
            }
            placeholderControl.Dock = System.Windows.Forms.DockStyle.Fill;

            InternalSetComponent(componentName, modelPath, i);
            ParentUserControl.ResumeLayout();
        }

        /// <summary>
        /// The external form is set on the component again after each SetComponent call.
        /// </summary>
        private void InternalSetComponent(string componentName, string modelPath, int i)
        {
            ComponentPainterView.SetComponent(componentName, modelPath, i, false);
            CurrentExternalComponent.SetExternalForm(CurrentExternalForm);
        }

        private void AttachControlToParent(System.Windows.Forms.Control control, bool forceReset = false)
        {
            // The non-short-circuit | still gives a plain OR. Clear runs before Add, so the parent
            // keeps exactly one child from this method.
            if (!(ParentUserControl.Controls.Contains(control)) | forceReset)
            {
                ParentUserControl.Controls.Clear();
                ParentUserControl.Controls.Add(control);
            }
        }

        private int? GetComponentPartsCount()
        {
            int? result = null;

            // The component is loaded only to read its part count. It is destroyed in the finally
            // block even if reading the count throws.
            var tmpComponent = Server?.LoadComponentFromLibrary(ComponentName, ModelPath);
            try
            {
                result = tmpComponent?.GetState_PartCountNoPart0();
            }
            finally
            {
                // A local variable of the container type is needed because DestroySchObject takes
                // it by ref.
                ISch_BasicContainer destroy = tmpComponent;
                Server?.DestroySchObject(ref destroy);
            }

            return result;
        }

        private void FillComponentParts(int? partCount)
        {
            if (tabControl == null)
            {
                return;
            }

            tabControl.SuspendLayout();
            SafeClearTabPages();
            // A null count leaves the tab control with no pages.
            if (partCount != null)
            {
                try
                {
                    for (var i = 0; i < partCount; i++)
                    {
                        var tmpPage = new TabPage();
                        // Page names come from the 0-based index, and the tab text wraps the name
                        // as " Part X ".
                        tmpPage.Name = Helpers.IndexToLetter(i);
                        tmpPage.Text = $" Part {tmpPage.Name} ";
                        tabControl.TabPages.Add(tmpPage);
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.Trace($"PreviewSchLib.FillComponentParts failed for current component: '{ComponentName}' and model path: '{ModelPath}'");
                    Logger.Debug(ex);
                }
            }
            tabControl.ResumeLayout(true);

            // With one page or none, the selection and visibility are left as they are, and
            // InternalUpdateView shows the placeholder without tabs.
            if (tabControl.TabPages.Count > 1)
            {
                tabControl.Visible = tabControl.TabPages.Count > 1;
                tabControl.SelectedIndex = 0;
            }
        }

        private void SafeClearTabPages()
        {
            // The handler is detached so that any Selected event raised while pages are removed
            // does not start a view update. The finally block reattaches it even if Clear throws.
            tabControl.Selected -= TabControlSelectedPageChanged;
            try
            {
                tabControl.TabPages.Clear();
            }
            catch (System.Exception e)
            {
                Logger.Trace($"Clear tab pages failed for current component: '{ComponentName}' and model path: '{ModelPath}'");
                Logger.Debug(e.ToString());
            }
            finally
            {
                tabControl.Selected += TabControlSelectedPageChanged;
            }
        }

        public override void Dispose()
        {
            // Links to the painter and the selection manager are removed before the base is
            // disposed.
            componentPainter?.RegisterListener(null);

            if (selectionListener != null)
            {
                SelectionManager?.UnregisterSelectionListener(selectionListener);
                selectionListener.ModelPinSelectionChanged -= ModelPinSelectionChanged;
            }

            base.Dispose();
            // The guards skip placeholders that are already disposed or are being disposed.
            if (placeholderControl != null && !placeholderControl.IsDisposed && !placeholderControl.Disposing)
            {
                placeholderControl.Dispose();
            }
            if (placeholderControlWithBorder != null && !placeholderControlWithBorder.IsDisposed && !placeholderControlWithBorder.Disposing)
            {
                placeholderControlWithBorder.Dispose();
            }
        }

        public override void ClearView()
        {
            if (CurrentExternalComponent != null)
            {
                // Clears by loading an empty component and path as part 1, and only when the
                // external component exists.
                InternalSetComponent("", "", 1);
            }
        }
    }
}
