/*
 * Replaces a schematic component with a sheet symbol and builds a new schematic sheet for it, with
 * ports wired to the component's pins. Run clears the pin-to-port mapping and converts the
 * component to a sheet symbol whose file name is unique in the workspace. It then creates a new
 * sheet file next to the original document. Only when that succeeds does it swap the component for
 * the symbol and fill the sheet. The mapping is the state shared across these steps: conversion
 * and port naming both use the same instance. Port length and spacing are derived from the new
 * sheet's snap grid and clamped to fixed ranges.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using DXP;
using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_Workspace;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Editor.ExternalDataAccess.PartUtils
{
    [SuppressMessage("ReSharper", "BuildExceptionClassesWithStandardConstructors")]
    public partial class PushPartToSheet
    {
        /// <summary>
        /// The same instance is passed to ConvertToSheetSymbol and queried by GetPortNameForPin, so
        /// port names on the new sheet come from the mapping built during conversion.
        /// </summary>
        private readonly PinToPortMapping portMapping;
        private readonly ISchDocument originalDocument;
        private readonly IWorkspace workspace;
        private readonly IClient client;

        public PushPartToSheet(ISchDocument originalDocument)
        {
            portMapping = new PinToPortMapping();
            this.originalDocument = originalDocument;
            // Both services are resolved optionally from the container and can therefore be null.
            workspace = IoCProvider.ResolveOptional<IWorkspace>();
            client = IoCProvider.ResolveOptional<IClient>();
        }

        public PushPartToSheet(ISchDocument originalDocument, IClient client, IWorkspace workspace)
        {
            portMapping = new PinToPortMapping();
            this.originalDocument = originalDocument;
            this.workspace = workspace;
            this.client = client;
        }

        public void Run(ISchComponent component)
        {
            if (component is null)
            {
                return;
            }

            // Clearing first stops names from an earlier Run from carrying into this conversion.
            portMapping.Clear();
            ISchSheetSymbol sheetSymbol = CreateSheetSymbol(component);
            // CreateSheet derives the new file's name from the symbol, so the symbol must already
            // carry its unique file name at this point.
            using var sheet = new ComWrapperExt<ISCH_DocumentInterface>(CreateSheet(component, sheetSymbol), client, false);
            // If no sheet could be created, the component stays in place and the new symbol is
            // never registered in the original document.
            if (sheet.Value != null)
            {
                ReplacePartWithSheetSymbol(component, sheetSymbol);
                AddComponentAndPorts(sheet.Value, component, sheetSymbol);
            }
        }

        /// <summary>
        /// The Min/Max pairs are clamp bounds and the GridCount values are grid multipliers, in the
        /// form GetCoordSizeFromGrid takes them for port length and port gap.
        /// </summary>
        private const int ComponentElevationMin = 10000000;
        private const int ComponentElevationMax = 20000000;
        private const int PortGapMin = 1000000;
        private const int PortGapMax = 2000000;
        private const int PortLengthMin = 5000000;
        private const int PortLengthMax = 10000000;
        private const int GridCountComponentElevation = 25;
        private const int GridCountPortGap = 8;
        private const int GridCountPortLength = 8;
        private const int CustomXZones = 16;
        private const int CustomYZones = 4;
        private const int CustomGridMinSize = 2000000;
        private const int CustomGridMaxSize = 4000000;

        /// <summary>
        /// Returns gridSize * gridCount clamped to the range minSize to maxSize, then aligned to
        /// the grid. Below the minimum, the result becomes the next grid multiple above minSize.
        /// Above the maximum, it becomes the largest multiple not above maxSize. Example: grid
        /// 300000, count 8, range 5000000 to 10000000 gives 2400000, raised to 5000000, plus 300000
        /// - 200000, making 5100000. A grid of 3000000 gives 24000000, cut to 10000000, minus
        /// 1000000, making 9000000. A product already in range is returned unchanged, and a zero
        /// grid returns minSize.
        /// </summary>
        private int GetCoordSizeFromGrid(int gridSize, int gridCount, int minSize, int maxSize)
        {
            int coordSize = gridSize * gridCount;
            if (coordSize < minSize)
            {
                coordSize = minSize;
                if (gridSize > 0 && gridSize < minSize)
                {
                    coordSize += gridSize - (minSize % gridSize);
                }
            }
            else if (coordSize > maxSize)
            {
                coordSize = maxSize;
                if (gridSize > 0 && gridSize < maxSize)
                {
                    coordSize -= maxSize % gridSize;
                }
            }

            return coordSize;
        }

        /// <summary>
        /// Ports are made only for pins placed directly on the component that belong to the part
        /// currently shown.
        /// </summary>
        private void AddPortForComponent(ISCH_DocumentInterface document, ISchComponent component)
        {
            var iterator = new SchIterator(component, TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.ePin);
            iterator.AddFilter_CurrentPartPrimitives();
            foreach (ISchPin pin in iterator.GetObjects<ISchPin>())
            {
                AddPortForPin(document, component, pin);
            }
        }

        private void AddPortForPin(ISCH_DocumentInterface document, ISchComponent component, ISchPin pin)
        {
            // Proceeds only when every needed object exists and the pin is visible on this part.
            // Pins with part id 0 are accepted along with those of the current part, and hidden
            // pins count only if the component shows hidden pins.
            if (!(originalDocument is null ||
                  pin?.OwnerComponent() is null ||
                  document?.GetIData() is null ||
                  document?.GetISchSheet() is null ||
                  pin.GetState_OwnerPartId() != 0 && pin.GetState_OwnerPartId() != component.GetState_CurrentPartID() ||
                  pin.GetState_IsHidden() && !component.GetShowHiddenPins()))
            {
                ISchPort port = ObjectsFactory.Instance.GetGlobalCopy<ISchPort>(
                    Rt_Schematic.TObjectId.ePort, originalDocument.GetState_UnitSystem());
                if (port is null)
                {
                    return;
                }
                int snapGridSize = document.GetISchSheet().GetState_SnapGridSize();
                port.SetState_Name(portMapping.GetPortNameForPin(pin));
                port.SetState_IOType(PinUtils.PinToPortIo(pin));
                // The width is set before the switch because the 180 and 270 cases read it back to
                // place the port.
                port.SetState_Width(GetCoordSizeFromGrid(
                    snapGridSize, GridCountPortLength, PortLengthMin, PortLengthMax));
                int portGap = GetCoordSizeFromGrid(
                    snapGridSize, GridCountPortGap, PortGapMin, PortGapMax);
                TLocation portLocation = pin.GetState_Location();
                TLocation wireStart;
                TLocation wireEnd;
                int pinLength = pin.GetState_PinLength();
                // Each case starts the wire at the point pinLength away from the pin location
                // along the pin's direction, runs it portGap further, and places the port at the
                // wire's end. Example for eRotate0 with the pin at X=1000, length 300 and gap
                // 1000000: the wire runs from 1300 to 1001300 and the port sits at X=1001300. In
                // the 180 and 270 cases, the port location is also moved back by the port width.
                switch (pin.GetState_Orientation())
                {
                    case TRotationBy90.eRotate0:
                        port.SetState_Style(TPortArrowStyle.ePortLeft);
                        wireStart.X = portLocation.X + pinLength;
                        wireStart.Y = portLocation.Y;
                        wireEnd.X = portLocation.X + pinLength + portGap;
                        wireEnd.Y = portLocation.Y;
                        portLocation.X = portLocation.X + pinLength + portGap;
                        break;
                    case TRotationBy90.eRotate90:
                        port.SetState_Style(TPortArrowStyle.ePortTop);
                        wireStart.X = portLocation.X;
                        wireStart.Y = portLocation.Y + pinLength;
                        wireEnd.X = portLocation.X;
                        wireEnd.Y = portLocation.Y + pinLength + portGap;
                        portLocation.Y = portLocation.Y + pinLength + portGap;
                        break;
                    case TRotationBy90.eRotate180:
                        port.SetState_Style(TPortArrowStyle.ePortRight);
                        wireStart.X = portLocation.X - pinLength;
                        wireStart.Y = portLocation.Y;
                        wireEnd.X = portLocation.X - pinLength - portGap;
                        wireEnd.Y = portLocation.Y;
                        portLocation.X = portLocation.X - port.GetState_Width() - pinLength - portGap;
                        break;
                    case TRotationBy90.eRotate270:
                        port.SetState_Style(TPortArrowStyle.ePortBottom);
                        wireStart.X = portLocation.X;
                        wireStart.Y = portLocation.Y - pinLength;
                        wireEnd.X = portLocation.X;
                        wireEnd.Y = portLocation.Y - pinLength - portGap;
                        portLocation.Y = portLocation.Y - port.GetState_Width() - pinLength - portGap;
                        break;
                    default:
                        // Only the four right-angle orientations are handled, and any other value
                        // throws.
                        throw new ArgumentOutOfRangeException();
                }

                AddWire(document, pin, wireStart, wireEnd);
                port.SetState_Location(portLocation);
                document.GetIData().I_RegisterInDocument(port);
            }
        }

        private void AddWire(ISCH_DocumentInterface document, ISchPin pin, TLocation wireStart, TLocation wireEnd)
        {
            if (document is null || pin is null)
            {
                return;
            }

            // Bus pins get a bus and all other pins a plain wire. Vertices are numbered from 1,
            // and the location count is synced only after both vertices are set.
            IWire wire = pin.IsBusPin() ?
                ObjectsFactory.Instance.GetGlobalCopy<IWire>(Rt_Schematic.TObjectId.eBus, originalDocument.GetState_UnitSystem()) :
                ObjectsFactory.Instance.GetGlobalCopy<IWire>(Rt_Schematic.TObjectId.eWire, originalDocument.GetState_UnitSystem());
            wire.ClearAllVertices();
            wire.SetState_Vertex(1, wireStart);
            wire.SetState_Vertex(2, wireEnd);
            wire.SynchronizeLocationCountFromInner();
            document.GetIData().I_RegisterInDocument(wire);
        }

        private void ReplacePartWithSheetSymbol(ISchComponent component, ISchSheetSymbol sheetSymbol)
        {
            // Both objects are invalidated before the swap so their areas are redrawn. The symbol
            // is registered before the component is removed from the original document.
            component.GraphicallyInvalidate();
            sheetSymbol.GraphicallyInvalidate();
            originalDocument.I_RegisterInDocument(sheetSymbol);
            originalDocument.I_UnRegisterFromDocument(component);
        }

        /// <summary>
        /// Returns null when the symbol has no file name, no project has focus, or the new document
        /// is not a server document. GetNonExistentFileName also rewrites the symbol's file name,
        /// so the symbol and the file agree. The focused project is made current and receives the
        /// file after the grid settings are copied.
        /// </summary>
        private ISCH_DocumentInterface CreateSheet(ISchComponent component, ISchSheetSymbol sheetSymbol)
        {
            if (component is null ||
                sheetSymbol?.GetState_SheetFileName() is null)
            {
                return null;
            }

            using var project = new ComWrapperExt<IProject>(workspace?.DM_FocusedProject(), workspace, false);
            if (project.Value is null)
            {
                return null;
            }

            ISCH_DocumentInterface newDocument = CreateSchDocument(GetNonExistentFileName(sheetSymbol));
            IServerDocument newServerDocument = newDocument as IServerDocument;
            if (newServerDocument is null)
            {
                return null;
            }

            project.Value.DM_SetAsCurrentProject();
            UpdateDocumentProperties(newDocument);
            AddDocumentToDocumentProject(newServerDocument);
            return newDocument;
        }

        private void AddDocumentToDocumentProject(IServerDocument serverDocument)
        {
            if (originalDocument is null || serverDocument is null)
            {
                return;
            }

            using var project = new ComWrapperExt<IProject>(workspace?.DM_FocusedProject(), workspace, false);
            if (project.Value is null)
            {
                return;
            }

            project.Value.DM_AddSourceDocument(serverDocument.GetFileName());
        }

        private void UpdateDocumentProperties(ISCH_DocumentInterface newDocument)
        {
            if (newDocument?.GetIData() is null ||
                originalDocument is null)
            {
                return;
            }

            ISchDocument schDocument = newDocument.GetIData();
            schDocument.SetState_Unit(originalDocument.GetState_Unit());
            schDocument.SetState_SnapGridOn(originalDocument.GetState_SnapGridOn());
            schDocument.SetState_SnapGridSize(originalDocument.GetState_SnapGridSize());
            schDocument.SetState_VisibleGridOn(originalDocument.GetState_VisibleGridOn());
            schDocument.SetState_VisibleGridSize(originalDocument.GetState_VisibleGridSize());
            schDocument.SetState_HotSpotGridOn(originalDocument.GetState_HotspotGridOn());
            schDocument.SetState_HotSpotGridSize(originalDocument.GetState_HotspotGridSize());
        }

        /// <summary>
        /// Creates an unnamed schematic through the workspace, finds it by the path returned,
        /// renames it to fileFullPath and takes ownership of the file. An existing file at that
        /// path is deleted only after the user agrees; a refusal or a failed delete returns null.
        /// </summary>
        private ISCH_DocumentInterface CreateSchDocument(string fileFullPath)
        {
            if (originalDocument is null ||
                string.IsNullOrEmpty(fileFullPath))
            {
                return null;
            }

            if (File.Exists(fileFullPath))
            {
                if (Utils.ConfirmNoYes("Overwrite existing document " + fileFullPath + "?"))
                {
                    try
                    {
                        File.Delete(fileFullPath);
                    }
                    catch
                    {
                        Utils.ShowError("Unable to overwrite existing file " + fileFullPath +
                                        ". It might be open by another application.", "");
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            string path = workspace.DM_CreateNewDocument("SCH");
            IServerDocument documentCreated = client.GetDocumentByPath(path);
            if (documentCreated is null)
            {
                Utils.ShowError("Failed to create Schematic Sheet", "");
                return null;
            }

            documentCreated.SetFileName(fileFullPath);
            documentCreated.AcquireFileOwnership();
            return documentCreated as ISCH_DocumentInterface;
        }

        /// <summary>
        /// Builds the path from the original document's folder and the file-name part of the
        /// symbol's sheet file name. If that file exists, numbered names are tried starting at 2,
        /// so Power.SchDoc becomes Power.2.SchDoc, then Power.3.SchDoc. The final name is written
        /// back to the symbol, and an empty string is returned when a part of the path is missing.
        /// </summary>
        private string GetNonExistentFileName(ISchSheetSymbol sheetSymbol)
        {
            ISheetFileName fileNameObj = sheetSymbol?.GetState_SheetFileName();
            if (fileNameObj is null || originalDocument is null)
            {
                return string.Empty;
            }

            string directoryPath = Path.GetDirectoryName(originalDocument.GetState_DocumentName());
            string fileName = Path.GetFileName(fileNameObj.GetState_Text());
            if (string.IsNullOrEmpty(directoryPath) || string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }

            string newFullPath = Path.Combine(directoryPath, fileName);
            if (File.Exists(newFullPath))
            {
                string extention = Path.GetExtension(fileName);
                fileName = Path.GetFileNameWithoutExtension(fileName);
                int index = 2;
                while (File.Exists(newFullPath))
                {
                    newFullPath = Path.Combine(directoryPath, $@"{fileName}.{index++}{extention}");
                }
            }

            fileNameObj.SetState_Text(Path.GetFileName(newFullPath));
            return newFullPath;
        }

        private ISchSheetSymbol CreateSheetSymbol(ISchComponent component)
        {
            ISchSheetSymbol sheetSymbol =
                component.ConvertToSheetSymbol(portMapping) as ISchSheetSymbol;
            UpdateSheetFileNameAsUnique(sheetSymbol);
            return sheetSymbol;
        }

        /// <summary>
        /// Makes the name unique among the workspace's logical document names, ignoring case. Bad
        /// characters are removed, and the extension is always .SchDoc. A counter starting at 1 is
        /// appended with no separator, so if Power.SchDoc is taken, Power1.SchDoc is tried next.
        /// </summary>
        private void UpdateSheetFileNameAsUnique(ISchSheetSymbol sheetSymbol)
        {
            var fileNames = new HashSet<string>(
                DocumentUtils.GetAllLogicalDocumentsFileName(workspace),
                StringComparer.OrdinalIgnoreCase);
            string fileNameWithoutExtension =
                FileUtils.RemoveBadCharactersFromFileName(
                    Path.GetFileNameWithoutExtension(sheetSymbol.GetState_SheetFileNamesAsText()));
            string newFileName = fileNameWithoutExtension + ".SchDoc";
            int counterForUniqueName = 1;
            while (fileNames.Contains(newFileName))
            {
                newFileName = fileNameWithoutExtension + counterForUniqueName++ + ".SchDoc";
            }

            sheetSymbol.GetState_SheetFileName().SetState_Text(newFileName);
        }
    }
}
