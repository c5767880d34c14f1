/*
 * Finds a grid-aligned place for a new entry on the left or right edge of its module.
 * GetRelativePosition picks the side with fewer other entries and rebuilds a SlotsMachine whose
 * slots are the module's grid rows. It then takes the rows already covered by entries on that side
 * and asks for a free run nearest the centre; if none exists the module is made taller and the new
 * rows are used. The chosen slot becomes an offset that SetRelativePosition writes to the item
 * together with the dock side.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.ModuleEntries
{
    using System;
    using System.Linq;
    using System.Windows;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
    using Melnotro.Designer.SystemDesign.Infrastructure.SlotMachine;
    using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
    using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

    public class ModuleEntryPositionBehavior<T> : RelativePositionBehavior<ModuleEntryDocumentItem, ModuleEntryRelativePosition> where T : ModuleBase
    {
        private SlotsMachine slotsMachine;

        protected ModuleBaseDocumentItem<T> Module => (ModuleBaseDocumentItem<T>)this.Container;

        /// <summary>
        /// Number of decimal digits kept when rounding heights and offsets before dividing by the
        /// grid size; 3 when the document or its options are missing.
        /// </summary>
        protected int Tolerance => this.Container.Document?.DocumentOptions?.PrimaryTolerancePrecision ?? 3;

        /// <summary>
        /// Ignores the item itself and any entry docked to top or bottom; ties go to Right.
        /// Example: 2 left and 2 right gives Right, 1 left and 2 right gives Left.
        /// </summary>
        private static Dock GetNewItemDockSide(ModuleBaseDocumentItem<T> module, ModuleEntryDocumentItem item)
        {
            var moduleEntries = module.Children.OfType<ModuleEntryDocumentItem>().Where(i => i != item).ToArray();
            var leftSideEntriesCount = moduleEntries.Count(i => i.DockedToModuleSide == Dock.Left);

            var hasDockSideWithTheFewestEntries = moduleEntries.Count(i => i.DockedToModuleSide == Dock.Right) <= leftSideEntriesCount;

            return hasDockSideWithTheFewestEntries ? Dock.Right : Dock.Left;
        }

        public override ModuleEntryRelativePosition GetRelativePosition(ModuleEntryDocumentItem item)
        {
            var position = new ModuleEntryRelativePosition();

            position.Dock = GetNewItemDockSide(this.Module, item);

            var cellCount = this.GetCellCountInEntry();

            this.InitializeSlotMachineByDockSide(this.Module, item, position.Dock, cellCount);

            var emptySlot = this.slotsMachine.GetEmptySlotsNearestCenter(cellCount);

            // A result of 0 is taken to mean no free run of cellCount slots exists.
            if (emptySlot == 0)
            {
                emptySlot = this.ExpandModuleBounds(this.Module, cellCount);
            }

            position.Offset = this.GetOffsetBySlotNumber(position.Dock, emptySlot);

            return position;
        }

        /// <summary>
        /// Right-side entries are shifted left by the entry width. Y grows positive on the right
        /// and negative on the left, minus half the entry height. Example: grid 10, entry height
        /// 20, slot 3 gives y = 20 on the right and y = -40 on the left.
        /// </summary>
        private Vector GetOffsetBySlotNumber(Dock dockSide, int slotIndex)
        {
            var x = dockSide == Dock.Right ? -RenderingDefaults.ModuleEntry.HorizontalSize.Width : 0;
            var y = (dockSide == Dock.Right ? 1 : -1) * (slotIndex * this.Module.Document.DocumentOptions.GridSize) - RenderingDefaults.ModuleEntry.HorizontalSize.Height / 2;

            return new Vector(x, y);
        }

        /// <summary>
        /// Ceiling of entry height over grid size. Example: height 25, grid 10 gives 2 plus 1 for
        /// the remainder, so 3 cells.
        /// </summary>
        private int GetCellCountInEntry()
        {
            var gridSize = this.Container.Document.DocumentOptions.GridSize;
            var cellCount = (int)(RenderingDefaults.ModuleEntry.HorizontalSize.Height / gridSize);
            if ((int)(RenderingDefaults.ModuleEntry.HorizontalSize.Height % gridSize) != 0)
            {
                cellCount++;
            }

            return cellCount;
        }

        private void InitializeSlotMachineByDockSide(ModuleBaseDocumentItem<T> module, ModuleEntryDocumentItem item, Dock dock, int cellCountInEntry)
        {
            var moduleBounds = module.GetBounds();
            var gridSize = this.Container.Document.DocumentOptions.GridSize;
            // Module height over grid size, both rounded to Tolerance digits, then truncated.
            // Example: height 100, grid 10 gives 10 slots.
            var numberOfSlots = (int)(Math.Round(moduleBounds.Height, this.Tolerance) / Math.Round(this.Container.Document.DocumentOptions.GridSize, this.Tolerance));
            // Offsets on both sides carry the half-height shift from GetOffsetBySlotNumber, so it is
            // added back before the slot is recovered.
            var systemOffset = RenderingDefaults.ModuleEntry.HorizontalSize.Height / 2;
            
            this.slotsMachine = new SlotsMachine(numberOfSlots);
            var moduleEntriesOnSide = module.Children.OfType<ModuleEntryDocumentItem>().Where(i => i != item && i.DockedToModuleSide == dock).ToArray();

            foreach (var entry in moduleEntriesOnSide)
            {
                // Inverts GetOffsetBySlotNumber: with grid 10 and height 20, offsets 20 (right)
                // and -40 (left) give 30 / 10 and -30 / 10, so slot 3 after Math.Abs.
                var entrySlot = (int)Math.Abs(Math.Round(entry.Offset.Y + systemOffset, this.Tolerance) / Math.Round(gridSize, this.Tolerance));

                for (var i = 0; i < cellCountInEntry; i++)
                {
                    this.slotsMachine.TakeSlot(entrySlot + i);
                }
            }
        }

        public override void SetRelativePosition(ModuleEntryDocumentItem item, ModuleEntryRelativePosition position)
        {
            if (position is null)
            {
                return;
            }

            item.DockedToModuleSide = position.Dock;
            item.Offset = position.Offset;
        }

        public override void ResetPosition(ModuleEntryDocumentItem item)
        {
        }

        /// <summary>
        /// Grows the module downward by cellCount grid rows, keeping its top-left corner and width,
        /// and adds the same number of slots; the slot AddSlots returns is where the entry is
        /// placed.
        /// </summary>
        private int ExpandModuleBounds(ModuleBaseDocumentItem<T> module, int cellCount)
        {
            var gridSize = module.Document.DocumentOptions.GridSize;
            var sizeIncrease = cellCount * gridSize;
            var bounds = new Rect(module.Rect.TopLeft, new Size(module.Rect.Width, module.Rect.Height + sizeIncrease));

            module.Rect = bounds;

            return this.slotsMachine.AddSlots(cellCount);
        }

        public override bool IsHostBoundsChanged(ItemsHostDrawingDocumentItem hostItem, Rect bounds)
        {
            return hostItem.GetBounds() != bounds;
        }

        /// <summary>
        /// Only ModuleDocumentItem hosts are resized and redrawn; other host types are left
        /// unchanged.
        /// </summary>
        public override void ChangeHostBounds(ItemsHostDrawingDocumentItem hostItem, Rect bounds)
        {
            if (hostItem is ModuleDocumentItem module)
            {
                module.Rect = bounds;
                module.InvalidateVisual();
            }
        }
    }
}
