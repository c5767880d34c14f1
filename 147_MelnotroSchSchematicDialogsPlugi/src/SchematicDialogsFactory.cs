/*
 * Creates the schematic dialog and indicator widget objects. The constructor builds one Autofac
 * container, and every dialog that takes a container gets that same instance. As a result, view
 * models registered as single instances are shared by all dialogs created by one factory. The
 * color, font and storage browser dialogs take no container. Each Create call returns a new
 * object.
 */
using Autofac;
using RT_ClientServerInterface;
using SCHInterfaces;
using Melnotro.Sch.SchematicDialogs.UI.Views.ESDIndicator;
using Melnotro.Sch.SchematicDialogs.UI.Views.ViewOnlyIndicator;

namespace Melnotro.Sch.SchematicDialogs.Plugin
{
    /// <summary>
    /// Default Schematic dialogs factory implementation.
    /// </summary>
    public class SchematicDialogsFactory: ISchematicDialogsFactory
    {
        public SchematicDialogsFactory()
        {
            container = IoCProvider.Init();
        }

        public IAlternatePinFunctionsDialog CreateAlternatePinFunctionsDialog()
        {
            return new AlternatePinFunctionsDialog(container);
        }

        public ISelectHarnessDialog CreateSelectHarnessDialog()
        {
            return new SelectHarnessDialog(container);
        }

        public ISelectHarnessConnectorsDialog CreateSelectHarnessConnectorsDialog()
        {
            return new ConnectionPointObjectAssignmentDialog(container);
        }

        public IColorDialog CreateColorDialog()
        {
            return new ColorDialog();
        }

        public IFontDialog CreateFontDialog()
        {
            return new FontDialog();
        }

        public  IStorageBrowserDialog CreateStorageBrowserDialog()
        {
            return new StorageBrowserDialog();
        }

        public IMultipleLineTextEditorDialog CreateMultipleLineTextEditorDialog()
        {
            return new MultipleLineTextEditorDialog(container);
        }

        public ISelectSubcircuitDialog CreateSelectSubcircuitDialog()
        {
            return new SelectSubcircuitDialog(container);
        }

        /// <summary>
        /// The callback is wrapped in a lambda with a null check, so a null callback is accepted
        /// and invoking the wrapper then does nothing.
        /// </summary>
        public ISchematicWidgetView CreateViewOnlyIndicatorWidget(IServerDocument ownerDocument, TAction callback)
        {
            return new ViewOnlyIndicatorView
            (
                new ViewOnlyIndicatorForm(() => callback?.Invoke()),
                "viewOnlyIndicator",
                ownerDocument
            );
        }

        /// <summary>
        /// Builds the ESD indicator form from the callback and the three GUID strings. It wraps the
        /// form in an ESDIndicatorView and passes the same "viewOnlyIndicator" string that the
        /// view-only widget uses.
        /// </summary>
        public ISchematicWidgetView CreateESDIndicatorWidget(IServerDocument ownerDocument, string vaultGuid, string projectGuid, string documentGuid, TAction callback)
        {
            var widgetView = new ESDIndicatorView
            (
                new ESDIndicatorForm
                (
                    () => callback?.Invoke(),
                    vaultGuid,
                    projectGuid,
                    documentGuid
                ),
                "viewOnlyIndicator",
                ownerDocument
            );

            return widgetView;
        }

        private readonly IContainer container;
    }
}
