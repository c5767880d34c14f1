/*
 * Extends a PCB entity with board-level values (both snap grid sizes, the board version and the
 * display unit) read once from an IPCB_Board. These values have private setters and change only in
 * the constructor or in Assign, which Replicate uses to build a detached copy.
 */
using RT_PCB;
using System.Runtime.InteropServices;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    [ComVisible(true)]
    [Guid("59012785-136D-42F9-8C25-F95A4ED71D50")]
    [ClassInterface(ClassInterfaceType.None)]
    internal class DocumentPCBEntity : PCBEntity, IWSM_DocumentPcbEntity, IWSM_PcbEntity
    {
        public double SnapGridSizeX { get; private set; }
        public double SnapGridSizeY { get; private set; }
        public double Version { get; private set; }

        public TUnit DisplayUnit { get; private set; }
        public bool Replicated
        {
            get;
            set;
        }

        public DocumentPCBEntity(IPCB_Primitive aPCBObject) : base(aPCBObject)
        {
            // A null or non-board primitive leaves the four values at their defaults, which is
            // what Replicate relies on when it passes null.
            if (aPCBObject is IPCB_Board aBoard)
            {
                SnapGridSizeX = aBoard.GetState_SnapGridSizeX();
                SnapGridSizeY = aBoard.GetState_SnapGridSizeY();
                Version = aBoard.GetState_BoardVersion();
                DisplayUnit = aBoard.GetState_DisplayUnit();
            }
        }

        public override void Assign(PCBEntity aSource)
        {
            base.Assign(aSource);
            // Board values are copied only when the source is also a DocumentPCBEntity; other
            // sources get only the base copy.
            if (aSource is DocumentPCBEntity aDocumentPCBEntity)
            {
                this.SnapGridSizeX = aDocumentPCBEntity.SnapGridSizeX;
                this.SnapGridSizeY = aDocumentPCBEntity.SnapGridSizeY;
                this.Version = aDocumentPCBEntity.Version;
                this.DisplayUnit = aDocumentPCBEntity.DisplayUnit;
            }
        }

        public override WS_Interfaces.IWSM_PcbEntity Replicate()
        {
            // Builds an entity with no source primitive and fills it through Assign, so the copy
            // holds the base data plus the four board values.
            var rep = new DocumentPCBEntity(null);
            rep.Assign(this);
            return rep;
        }

        public TUnit GetDisplayUnit()
        {
            return this.DisplayUnit;
        }
    }
}
