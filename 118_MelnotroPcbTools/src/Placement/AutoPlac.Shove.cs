using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Pcb.DataModel.Iterators;
using Melnotro.Pcb.DataModel.Wrappers;
using GraphicalInterface;
using RT_PCB;

namespace Melnotro.Pcb.Tools.Placement
{
    /// <summary>
    /// Components in waves pushed clear of a chosen one, rooms moved onto the grid, and components
    /// placed from a pick and place file.
    /// </summary>
    public static partial class AutoPlac
    {
        /// <summary>
        /// The shared random numbers the slides read (the runtime's Random.Shared is newer than
        /// net48).
        /// </summary>
        private static class Random
        {
            public static readonly System.Random Shared = new System.Random();
        }

        /// <summary>
        /// False when a selected component is locked.
        /// </summary>
        private static bool ComponentsMoveable(Board aBoard)
        {
            gV_ComponentsMovable = true;
            aBoard.ProcessAllComponents(CheckPrimitiveMoveable);
            return gV_ComponentsMovable;
        }

        private static BoardIterator GetBoardCompIteratorTopBottom(Board aBoard)
            => GetBoardIterator(aBoard, new TObjectSet(TObjectId.eComponentObject), new TLayerPartitionSet(TLayerPartition.eTop, TLayerPartition.eBottom));

        public static void MoveAllRoomsToGrid(Board aBoard)
        {
            aBoard.ProcessAllRules(p =>
            {
                if (p is ConfinementConstraint room)
                    ReGridRoom(room);
            });
        }

        /// <summary>
        /// The component whose extent holds the point; null when none does.
        /// </summary>
        private static Comp ComponentAt(Board aBoard, int x, int y)
        {
            Comp found = null;
            aBoard.ProcessAllComponents(p =>
            {
                if (found == null && p is Comp comp && x >= comp.lx && x <= comp.hx && y >= comp.ly && y <= comp.hy)
                    found = comp;
            });
            return found;
        }

        /// <summary>
        /// The user picks the component to shove from; false when the pick is cancelled.
        /// </summary>
        private static bool OldSelectComponent(ref Comp sC, Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            var iBoard = DataModel.Wrappers.Common.Utils.GetIPCBBoard(aBoard);
            int x = 0, y = 0;
            do
            {
                if (!iBoard.ChooseLocation(ref x, ref y, "Choose component to shove from"))
                    return false;
                sC = ComponentAt(aBoard, x, y);
            }
            while (sC == null);
            return true;
        }

        /// <summary>
        /// The number of the component's pads.
        /// </summary>
        private static int PhysicalPins(Comp cmp)
        {
            int count = 0;
            cmp.ProcessItems((Primitive p) => count++, new TObjectSet(TObjectId.ePadObject));
            return count;
        }

        /// <summary>
        /// True (the spot bounces) when the rectangle of the size centred on the point leaves the
        /// board or meets a component that is fixed in this shove (marked 1).
        /// </summary>
        private static bool PositionCheck(Board aBoard, int newX, int newY, int xsize, int ysize)
        {
            int lx = newX - xsize / 2, hx = newX + xsize / 2, ly = newY - ysize / 2, hy = newY + ysize / 2;
            if (lx < aBoard.BoardMinimumX || hx > aBoard.BoardMaximumX || ly < aBoard.BoardMinimumY || hy > aBoard.BoardMaximumY)
                return true;
            bool blocked = false;
            aBoard.ProcessAllComponents(p =>
            {
                if (!blocked && p is Comp comp && DataModel.Common.GetField.GetIndex(comp) == 1 && Utility.RectTouch(lx, ly, hx, hy, comp.lx, comp.ly, comp.hx, comp.hy))
                    blocked = true;
            });
            return blocked;
        }

        private static int NoOfOverLaps(Comp p1)
        {
            int count = 0;
            ((Board)p1.OwnerBoard).ProcessAllComponents(p =>
            {
                if (p is Comp comp && Overlap(p1, comp))
                    count++;
            });
            return count;
        }

        /// <summary>
        /// The next component overlapping p1 that this pass has not handled yet (marked 0); it is
        /// marked 2 as handled.
        /// </summary>
        private static bool FindOverLap(Comp p1, ref Comp p2)
        {
            Comp found = null;
            ((Board)p1.OwnerBoard).ProcessAllComponents(p =>
            {
                if (found == null && p is Comp comp && DataModel.Common.GetField.GetIndex(comp) == 0 && Overlap(p1, comp))
                    found = comp;
            });
            if (found == null)
                return false;
            DataModel.Common.GetField.SetIndex(found, 2);
            p2 = found;
            return true;
        }

        /// <summary>
        /// Pushes the components overlapping sC clear of it, then in waves those overlapping the
        /// pushed ones; each shover stays fixed (marked 1) for the later waves.
        /// </summary>
        private static void ShoveComp(Board aBoard, Comp sC)
        {
            aBoard.ProcessAllComponents(comp => SetCompIndexZero((Comp)comp), false);
            DataModel.Common.GetField.SetIndex(sC, 1);
            currentWaveFront = new List<Comp>(new Comp[maxComps + 1]);
            currentWaveFront[1] = sC;
            currentWaveCount = 1;
            EntryPointGlobals().SetSystemAborted(false);
            while (currentWaveCount > 0 && !EntryPointGlobals().GetSystemAborted())
            {
                nextWaveFront = new List<Comp>(new Comp[maxComps + 1]);
                nextWaveCount = 0;
                for (int i = 1; i <= currentWaveCount; i++)
                {
                    DataModel.Common.GetField.SetIndex(currentWaveFront[i], 1);
                    ClearComp(aBoard, currentWaveFront[i]);
                    if (nextWaveCount >= maxComps)
                        break;
                }
                currentWaveFront = nextWaveFront;
                currentWaveCount = nextWaveCount;
            }
            aBoard.SetState_DocumentHasChanged();
        }

        private static DatamodelCompatibility_intf.IGlobalVariables EntryPointGlobals() => Melnotro.Pcb.DataModel.Wrappers.EntryPoint.Instance.GetGlobalVariables();

        /// <summary>
        /// Puts the named component on the layer ("T..."/"Top..." on top, else bottom) with the
        /// rotation and its reference point at the location (relative to the board origin).
        /// </summary>
        private static void PlaceComponent(Board aBoard, string designator, string xText, string yText, string layerText, string rotationText)
        {
            Comp comp = aBoard.Getstate_ComponentByName(designator);
            int x = 0, y = 0;
            if (comp == null || !Melnotro.Pcb.Common.Utility.String2Unit(xText, ref x) || !Melnotro.Pcb.Common.Utility.String2Unit(yText, ref y)
                || !double.TryParse(ReplaceCommaWithPoint(rotationText), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double rotation))
                return;
            aBoard.ViewManager.GraphicallyInvalidatePrimitive(comp);
            comp.BeginModify(true);
            try
            {
                var layer = layerText.StartsWith("T", StringComparison.OrdinalIgnoreCase) ? TV7_LayerWrapper.TopLayer() : TV7_LayerWrapper.BottomLayer();
                if (comp.Layer != layer)
                    comp.SetLayer(layer, true);
                comp.SetState_RotateBy(rotation - comp.Rotation);
                comp.Rotation = rotation;
                comp.MoveByXY(x + aBoard.OriginX - comp.x, y + aBoard.OriginY - comp.y);
            }
            finally
            {
                comp.EndModify(IntPtr.Zero);
                aBoard.ViewManager.GraphicallyInvalidatePrimitive(comp);
            }
        }

        /// <summary>
        /// The tokens of the reader's current line; the reader moves to the next line.
        /// </summary>
        private static List<string> ReadLineTokens(ref TokenReaderState a)
        {
            var tokens = new List<string>();
            for (ReadToken(ref a); a.s.Length > 0; ReadToken(ref a))
                tokens.Add(a.s);
            a.sr.ReadLine();
            return tokens;
        }

        /// <summary>
        /// The older file (as the pick and place report writes it): a header of column names,
        /// then a row per component; positions by the reference columns, side by TB.
        /// </summary>
        private static void PlaceFromFile_AD16(Board aBoard, string fileName, bool isCsv)
        {
            using var sr = new StreamReader(fileName);
            var a = new TokenReaderState { sr = sr, isCsv = isCsv };
            var header = ReadLineTokens(ref a);
            int des = header.IndexOf("Designator"), x = header.IndexOf("Ref X"), y = header.IndexOf("Ref Y"), side = header.IndexOf("TB"), rot = header.IndexOf("Rotation");
            if (side < 0)
                side = header.IndexOf("Layer");
            if (des < 0 || x < 0 || y < 0 || side < 0 || rot < 0)
            {
                DXP.Utils.ShowError("Pick and place file has no designator, reference position, side or rotation column.", "");
                return;
            }
            int last = Math.Max(Math.Max(des, Math.Max(x, y)), Math.Max(side, rot));
            while (!sr.EndOfStream)
            {
                var row = ReadLineTokens(ref a);
                if (row.Count > last)
                    PlaceComponent(aBoard, row[des], row[x], row[y], row[side], row[rot]);
            }
            aBoard.SetState_DocumentHasChanged();
        }

        /// <summary>
        /// The newer file: a units line, a header of column names two lines after it, then a row
        /// per component; positions by the centre columns in the file's unit.
        /// </summary>
        private static void PlaceFromFile_AD17Up(Board aBoard, string fileName)
        {
            using var sr = new StreamReader(fileName);
            var a = new TableReaderState { sr = sr };
            string unit = null, error = null;
            int des = 0, x = 0, y = 0, layer = 0, rot = 0, comment = 0, columns = 0;
            if (!ReadTableFormat(ref unit, ref des, ref x, ref y, ref layer, ref rot, ref comment, ref columns, ref error, ref a))
            {
                DXP.Utils.ShowError("Problem encountered with pick and place file:" + error, "");
                return;
            }
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                var row = new List<string>();
                bool empty = false;
                for (string value = ReadString(ref line, ref empty); value.Length > 0 || empty; value = ReadString(ref line, ref empty))
                    row.Add(value);
                if (row.Count < columns)
                    continue;
                PlaceComponent(aBoard, row[des], EnsureIsUnit(ReplaceCommaWithPoint(row[x]), unit), EnsureIsUnit(ReplaceCommaWithPoint(row[y]), unit), row[layer], row[rot]);
            }
            aBoard.SetState_DocumentHasChanged();
        }
    }
}
