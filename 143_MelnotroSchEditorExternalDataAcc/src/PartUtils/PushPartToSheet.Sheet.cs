using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Editor.ExternalDataAccess.PartUtils
{
    public partial class PushPartToSheet
    {
        /// <summary>
        /// The new sheet is made a custom sheet of CustomXZones by CustomYZones zones, a zone sized
        /// from the snap grid; the part is moved onto it, centred across and raised from the bottom
        /// by the component elevation, and a port and wire added for each of its visible pins.
        /// </summary>
        private void AddComponentAndPorts(ISCH_DocumentInterface document, ISchComponent component, ISchSheetSymbol sheetSymbol)
        {
            ISheet sheet = document?.GetISchSheet();
            if (sheet is null || component is null)
            {
                return;
            }

            int snapGridSize = sheet.GetState_SnapGridSize();
            int zoneSize = GetCoordSizeFromGrid(snapGridSize, GridCountComponentElevation, CustomGridMinSize, CustomGridMaxSize);
            sheet.SetState_UseCustomSheet(true);
            sheet.SetState_CustomXZones(CustomXZones);
            sheet.SetState_CustomYZones(CustomYZones);
            sheet.SetState_CustomX(zoneSize * CustomXZones);
            sheet.SetState_CustomY(zoneSize * CustomYZones);

            int elevation = GetCoordSizeFromGrid(snapGridSize, GridCountComponentElevation, ComponentElevationMin, ComponentElevationMax);
            int centreX = zoneSize * CustomXZones / 2;
            if (snapGridSize > 0)
            {
                centreX -= centreX % snapGridSize;
            }

            TLocation location = component.GetState_Location();
            component.MoveByXY(centreX - location.X, elevation - location.Y);
            document.GetIData().I_RegisterInDocument(component);
            AddPortForComponent(document, component);
        }
    }
}
