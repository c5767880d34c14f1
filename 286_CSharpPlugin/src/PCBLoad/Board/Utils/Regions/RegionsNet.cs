using ClipperLib;
using System;
using System.Collections.Generic;

namespace CSharpPlugin.PCBLoad.Board.Utils.Regions
{
    /// <summary>
    /// Сетка попаданий индексов регионов для экзмепляра класса RegionsHelper
    /// </summary>
    public class RegionsNet
    {
        /// <summary>
        /// Кол-во ячеек в ширину и высоту, общее кол-во ячеек = NetSideCellsCount в квадрате
        /// </summary>
        public const int NetSideCellsCount = 50;

        /// <summary>
        /// кэш сетки попаданий
        /// </summary>
        RegionsNetCell[,] cells;

        /// <summary>
        /// ограничивающий прямоугольник регионов
        /// </summary>
        double minX, minY;

        /// <summary>
        /// размеры ячейки
        /// </summary>
        double cellWidth, cellHeight;

        /// <summary>
        /// Создание сетки попаданий индексов регионов.
        /// 
        ///Функции класса RegionsHelper, зависящие от кэша.
        ///GetRegion(x, y)
        ///GetPointsRegion(point x, y)
        ///FindNegativeTrackRegions(track)
        ///FindNegativeItemRegions(item)
        /// </summary>
        /// <param name="regions"></param>
        public RegionsNet(Dictionary<int, Region> regions)
        {
            // Bounding box over the outlines of all regions.
            var contour = new ContourBounds();

            //определим прямоугольник границ по всем регионам
            foreach (Region re in regions.Values)
            {
                contour.AppendRegion(re);
            }
            minX = contour.MinX;
            minY = contour.MinY;

            //размеры ячеек
            cellWidth = contour.Width / RegionsNet.NetSideCellsCount;
            cellHeight = contour.Height / RegionsNet.NetSideCellsCount;

            //расширим все регионы на длину ячейки вдоль осей
            double exw = 1 + cellWidth / 10;
            // The y expansion is also derived from cellWidth, not cellHeight.
            double exh = 1 + cellWidth / 10;
            foreach (Region re in regions.Values)
            {
                // Regions are grown by about half a cell so a cell sample point near an outline
                // still lists that region; the exact test later uses the unexpanded outline.
                re.SetExpansion((int)(exw + cellWidth / 2), (int)(exh + cellHeight / 2));
            }

            //начнем заполнять ячейки
            cells = new RegionsNetCell[RegionsNet.NetSideCellsCount, RegionsNet.NetSideCellsCount];
            for (int i = 0; i < RegionsNet.NetSideCellsCount; i++)
            {
                // Each cell is sampled at a single grid point, which GetCell reaches by rounding
                // to the nearest index.
                int x = (int)(minX + i * cellWidth);
                for (int j = 0; j < RegionsNet.NetSideCellsCount; j++)
                {
                    int y = (int)(minY + j * cellHeight);

                    //проверяем нашу точку на каждом регионе
                    List<Region> innerRe = new List<Region>();
                    foreach (Region re in regions.Values)
                    {
                        //проверяем попадание точки внутрь этого региона
                        if (re.ContainsPoint(x, y))
                            innerRe.Add(re);
                    }

                    //заполним ячейку
                    RegionsNetCell cell = new RegionsNetCell();
                    cell.NoRegions = innerRe.Count == 0;
                    // Null Regions is only valid with NoRegions true; GetRegion checks the flag
                    // first.
                    cell.Regions = cell.NoRegions ? null : innerRe;
                    this.cells[i, j] = cell;
                }
            }

            //восстановим контура регионов
            foreach (Region re in regions.Values)
            {
                // Must run after the grid is filled; later ContainsPoint calls expect the true
                // outlines.
                re.SetExpansion(0, 0);
            }
        }

        /// <summary>
        /// Выдает ячейку сетки попаданий, согласно примерному положению сетки регионов,
        /// координаты за пределами сетки приводятся к крайним ячейкам
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public RegionsNetCell GetCell(int x, int y)
        {
            // Rounds to the nearest grid node to match the sample points; out-of-range indices are
            // clamped to the edge cells.
            int ii = (int)(0.1f + System.Math.Round((x - this.minX) / cellWidth)); //0.1 - ascures unsignificant reminder of to near to integer value
            if (ii < 0) ii = 0;
            if (ii >= NetSideCellsCount) ii = RegionsNet.NetSideCellsCount - 1;

            int jj = (int)(0.1f + System.Math.Round((y - this.minY) / cellHeight)); //0.1 - ascures unsignificant reminder of to near to integer value
            if (jj < 0) jj = 0;
            if (jj >= NetSideCellsCount) jj = RegionsNet.NetSideCellsCount - 1;

            return this.cells[ii, jj];
        }



        /// <summary>
        /// Ячейка сетки попаданий индексов регионов фигурирующая в RegionsHelper
        /// </summary>
        public class RegionsNetCell
        {
            /// <summary>
            /// В ячейке отсутствуют регионы (для ускорения просматриваения вложенных регионов)
            /// </summary>
            public bool NoRegions { get; set; }

            /// <summary>
            /// Регионы найденные в ячейке
            /// </summary>
            public List<Region> Regions { get; set; }

            /// <summary>
            /// Выдает регион, точкой которого является эта координата,
            /// если координата не попадает ни в один регион выдаст null
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public Region GetRegion(int x, int y)
            {
                // Checks the flag first because Regions is null for empty cells.
                if (this.NoRegions) return null;

                foreach (Region re in this.Regions)
                {
                    // With nested or overlapping regions, the first region listed that contains
                    // the point wins.
                    if (re.ContainsPoint(x, y))
                        return re;
                }

                return null;
            }
        }
    }


}
