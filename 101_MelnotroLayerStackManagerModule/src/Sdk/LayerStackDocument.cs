/*
 * Exposes one stackup document to COM callers. The constructor builds either a document bound to a
 * PCB board, through a services provider that also gets the board's stackup file path, or a new
 * standalone document. The public methods then load data into that document, serialize it, push it
 * to a board, show it in a dialog, render transmission-line images and hand out SDK adapters for
 * its parts. Loads from a file or a board use LoadDocumentTemplate when the document's data
 * provider is a PcbStackupDataProvider, and LoadDocumentData otherwise. All adapters come from one
 * AdapterFactory built per instance, and assigning a new Document disposes the previous one.
 */
using RT_PCB.PrimComponents;
using RT_PCB;
using Melnotro.Infrastructure.Adapters;
using Melnotro.Dxp.Interfaces;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Module.Component;
using Melnotro.LayerStackManager.Module.DxpIntegration;
using Melnotro.LayerStackManager.Module.PcbIntegration;
using Melnotro.LayerStackManager.Module.PcbIntegration.Providers;
using Melnotro.LayerStackManager.Module.Views;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Converters;
using Melnotro.Infrastructure.Wpf.Extensions;
using PCB;
using PCBInterfaces;
using Rt_LayerStackManager.Interfaces;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melnotro.Data.Dimensional;
using System.Text;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.Implementation.Editors;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    /// <summary>
    /// COM-visible with ClassInterfaceType.None, so COM clients reach this class only through the
    /// interfaces it implements, here ILayerStackDocument.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class LayerStackDocument : ILayerStackDocument
    {
        /// <summary>
        /// Backing field for Document, and written only through that property's setter, so the
        /// dispose-on-replace rule holds.
        /// </summary>
        private IStackupDocumentInternal document;
        /// <summary>
        /// Holds the window only while ShowDialog is blocking, so that CloseDialog can reach it in
        /// the meantime; it is null at every other time.
        /// </summary>
        private LsmPcbDialogWindow dialog;

        public LayerStackDocument(
            LayerStackManagerModuleComponent lsmModuleComponent,
            PcbLayerStackProviderManager layerStackProvider,
            IPCB_Board4? pcbBoard = null)
        {
            LsmModuleComponent = lsmModuleComponent;
            LayerStackProvider = layerStackProvider;
            // With a board, the document is bound to that board and to the stackup file path
            // derived from the board's file name; without one, a blank document is created.
            if (pcbBoard != null)
            {
                var services = new PcbStackupIntegrationServicesProvider(LsmComponent, layerStackProvider, 
                    pcbBoard, LsmPcbDocument.GetStackupFilePath(pcbBoard.GetState_FileName()));
                
                Document = LsmComponent.CreateStackupDocument(services) as IStackupDocumentInternal;
            }
            else
                Document = LsmComponent.CreateNewStackupDocument() as IStackupDocumentInternal;

            // The resolver registers the adapter classes of this assembly, which ExportObject then
            // uses to wrap internal objects as ILsmSdk interfaces.
            AdapterFactory = new AdapterFactory(new SdkAdapterResolver());
        }

        private PcbLayerStackProviderManager LayerStackProvider { get; }

        private LayerStackManagerModuleComponent LsmModuleComponent { get; }

        private ILayerStackManagerComponent LsmComponent => LsmModuleComponent.LsmComponent;

        private ILayerStackManagerDxpModule DxpModule => LsmModuleComponent.DxpModule;

        private IAdapterFactory AdapterFactory { get; }

        private IStackupDocumentInternal? Document
        {
            get => document;
            // Assigning the same instance does nothing; otherwise the old document is disposed
            // before the new one is stored, so this object owns every document assigned here.
            set
            {
                if (document == value) return;
                document?.Dispose();
                document = value;
            }
        }

        public void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string argPath, [In] TLayerStackDocumentFormat argFormat)
        {
            var serializer = LsmComponent.GetDocumentDataSerializer();
            // argFormat is not passed to the deserializer, and its out result is discarded.
            var documentData = serializer.Deserialize(argPath, out _);

            // A board-bound document takes the data through LoadDocumentTemplate, and a standalone
            // one takes it through LoadDocumentData.
            if (Document.DocumentDataProvider is PcbStackupDataProvider)
            {
                Document.DocumentEditor.LoadDocumentTemplate(documentData);
            }
            else
            {
                Document.DocumentEditor.LoadDocumentData(documentData);
            }

        }

        public void LoadFromPcb([In, MarshalAs(UnmanagedType.BStr)] string argBoardPath)
        {
            // Throws if the global PCB server is null, or if the path does not resolve to an
            // IPCB_Board4.
            var PCBServer = PCB.GlobalVars.PCBServer;
            if (PCBServer == null)
            {
                throw new Exception("PCB server is not available");
            }

            var pcbBoard = PCBServer.GetPCBBoardByPath(argBoardPath) as IPCB_Board4;
            if (pcbBoard is null)
            {
                throw new Exception("Board not found");
            }

            // This provider is built only to read the board's stackup data; it is not attached to
            // Document, which keeps its own binding.
            var services = new PcbStackupIntegrationServicesProvider(LsmComponent, LayerStackProvider, 
                pcbBoard, argBoardPath);

            if (Document.DocumentDataProvider is PcbStackupDataProvider)
            {
                Document.DocumentEditor.LoadDocumentTemplate(services.DataProvider.DocumentData);
            }
            else
            {
                Document.DocumentEditor.LoadDocumentData(services.DataProvider.DocumentData);
            }
        }

        public void LoadFromVault([In] Guid argVaultGuid, [In] Guid argRevisionGuid)
        {
            // Vault loading is not available through this interface and always throws.
            throw new NotSupportedException();
        }

        public void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string argPath, [In] TLayerStackDocumentFormat argFormat)
        {
            var serializer = LsmComponent.GetDocumentDataSerializer();
            // Xml and XmlExtended map to their XML formats, and any other value falls back to
            // StackupDocumentFormats.Default.
            var format = argFormat switch
            {
                TLayerStackDocumentFormat.Xml => StackupDocumentFormats.XmlDefault,
                TLayerStackDocumentFormat.XmlExtended => StackupDocumentFormats.XmlExtended,
                _ => StackupDocumentFormats.Default
            };

            serializer.Serialize(argPath, Document, format);
        }

        public void SaveToVault([In] Guid argVaultGuid, [In] Guid argFolderGuid, [In] Guid argItemGuid, [In] Guid argRevisionGuid)
        {
            // Vault saving always throws, as vault loading does.
            throw new NotSupportedException();
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string SerializeToString([In] TLayerStackDocumentFormat argFormat)
        {
            var serializer = LsmComponent.GetDocumentDataSerializer();
            // Uses the same format mapping as SaveToFile.
            var format = argFormat switch
            {
                TLayerStackDocumentFormat.Xml => StackupDocumentFormats.XmlDefault,
                TLayerStackDocumentFormat.XmlExtended => StackupDocumentFormats.XmlExtended,
                _ => StackupDocumentFormats.Default
            };

            using var stream = new MemoryStream();
            serializer.Serialize(stream, Document, format);
            // The whole serialized stream is decoded as UTF-8 into the returned BSTR.
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public void ApplyToPcb([In, MarshalAs(UnmanagedType.BStr)] string argBoardPath)
        {
            var PCBServer = PCB.GlobalVars.PCBServer;
            if (PCBServer == null)
            {
                throw new Exception("PCB server is not available");
            }
            var pcbBoard = PCBServer.GetPCBBoardByPath(argBoardPath) as IPCB_Board4;
            if (pcbBoard is null)
            {
                throw new Exception("Board not found");
            }

            // When Document is already bound to this very board, services stays null and Document
            // saves straight to it; otherwise a provider is built for the target board.
            var services = (Document.DocumentDataProvider as PcbStackupDataProvider)?.PcbBoard == pcbBoard
                    ? null
                    : new PcbStackupIntegrationServicesProvider(LsmComponent, LayerStackProvider,
                        pcbBoard, argBoardPath);

            if (services is null)
            {
                Document.Save();
            }
            else
            {
                // A second document bound to the target board takes Document's contents as a
                // template and saves them, so Document itself stays bound to its original source.
                var newDocument = LsmModuleComponent.LsmComponent.CreateStackupDocument(services)
                    as IStackupDocumentInternal;
                newDocument.DocumentEditor.LoadDocumentTemplate(Document);
                newDocument.Save();
            }
        }

        public void ShowDialog()
        {
            // The dialog is modal and owned by the host's main window, so this call blocks until
            // the dialog closes, and the field is cleared afterwards.
            dialog = new LsmPcbDialogWindow(Document);
            dialog.SetOwnerWindow(LsmModuleComponent.DxpModule.Client.GetRealMainWindowHandle());
            dialog.ShowDialog();
            dialog = null;
        }

        public void CloseDialog()
        {
            // Does nothing when no dialog is open.
            dialog?.Close();
            dialog = null;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string? GetTransmissionLineImageBase64([In] Guid argProfileGuid, [In] Guid argLayerGuid, [In] Guid argStackGuid, int argWidth, int argHeight)
        {
            // Stays null when no transmission line has this id or the converter returns something
            // other than a DrawingImage.
            string result = null;

            // Transmission lines are keyed by the combination of profile, layer and stack GUIDs.
            var tlId = new TransmissionLineId(argProfileGuid, argLayerGuid, argStackGuid);
            if (Document.Stackup.TransmissionLines.TryGetByKey(tlId, out var transmissionLine))
            {
                var converter = new TLImageConverter();
                var image = converter.Convert(transmissionLine.TLConfig, typeof(object), null, (CultureInfo)null) as DrawingImage;
                if (image != null)
                {
                    var imageControl = new Image
                    {
                        Source = image,
                        Width = argWidth,
                        Height = argHeight,
                        Stretch = Stretch.Uniform
                    };

                    // The Image is not part of any window, so it is arranged by hand to give it a
                    // size before it is rendered into the bitmap.
                    imageControl.Arrange(new Rect(0, 0, argWidth, argHeight));

                    // At 96 DPI one device-independent unit equals one pixel, so the bitmap is
                    // exactly argWidth by argHeight pixels, using premultiplied BGRA.
                    var renderTargetBitmap = new RenderTargetBitmap(argWidth, argHeight, 96, 96, PixelFormats.Pbgra32);
                    renderTargetBitmap.Render(imageControl);

                    var encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));

                    using var stream = new MemoryStream();
                    encoder.Save(stream);
                    // The PNG bytes go back to the caller as Base64 text.
                    result = Convert.ToBase64String(stream.ToArray());
                }
            }

            return result;
        }

        public ILsmSdkStackup GetState_Stackup()
        {
            // Wraps the live stackup in its SDK adapter through the factory.
            return AdapterFactory.ExportObject<IStackup, ILsmSdkStackup>(Document.Stackup);
        }

        public void ComputeImpedance()
        {
            // A document without services gets no impedance calculation, and the call returns
            // quietly.
            if (Document.DocumentServices == null)
                return;

            var tlCalculator = new TransmissionLineCalculator(Document);
            // Complete runs only if post-processing does not throw; on an exception, the using
            // statement disposes the scope without it being completed.
            using var scope = Document.BeginEditorScope(TransmissionCalculationType.Auto);
            tlCalculator.PostProcessDataChanges(scope);

            scope.Complete();
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ILsmSdkDocumentEditor GetDocumentEditor()
        {            
            // Before the editor is handed out, the global DimPreferences.Current is switched to
            // the unit system whose length unit matches the provider's designator; if no length
            // unit matches, the preferences stay as they were.
            var uSys = Document.DocumentDataProvider.UnitSystemDesignator;
            var unit = DimUnitRepository.UnitsByDimension[Dimension.Length].FirstOrDefault(x1 => x1.Designator == uSys);
            if (unit is not null)
            {
                // Copies the document's preferences when it has them, otherwise starts from as-is
                // units with auto precision, so the document's own preferences object is not
                // changed.
                var dimPreferences = Document.DimPreferences == null
                    ? DimPreferences.CreateAsIsUnitAutoPrecisionPreferences()
                    : new DimPreferences(Document.DimPreferences);

                dimPreferences.System = unit.System;
                // Turns off automatic length unit selection, so lengths stay in the chosen
                // system's unit.
                dimPreferences.UnitPreferences.GetByKey(Dimension.Length).AutoUnitSelection = false;
                DimPreferences.Current = dimPreferences;
            }

            // The editor adapter is returned whether or not the preferences were changed.
            return AdapterFactory.ExportObject<IStackupDocumentEditor, ILsmSdkDocumentEditor>(Document.DocumentEditor);
        }
    }
}
