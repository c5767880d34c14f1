namespace Melnotro.Dxf
{
    using Melnotro.Dxf.EntityWrappers;
    using Melnotro.Dxf.Tools;
    using RT_ExpImpDxf;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using DB = Teigha.DatabaseServices;
    using GE = Teigha.Geometry;

    /// <summary>
    /// The acad importer.
    /// </summary>
    public class AcadImporter : IAcadImporter, IDisposable
    {
        /// <summary>
        /// The data base.
        /// </summary>
        private DB.Database dataBase;

        /// <summary>
        /// The tran.
        /// </summary>
        private DB.Transaction tran;

        /// <summary>
        /// The layer table.
        /// </summary>
        private DB.LayerTable layerTable;

        /// <summary>
        /// The block table.
        /// </summary>
        private DB.BlockTable blockTable;

        /// <summary>
        /// The blocks.
        /// </summary>
        private List<BlockWrapper> blocks;

        /// <summary>
        /// The blocks by name.
        /// </summary>
        private Dictionary<string, BlockWrapper> blocksByName = new Dictionary<string, BlockWrapper>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AcadImporter"/> class.
        /// </summary>
        public AcadImporter()
        {
            // The database is created empty, without default tables, since Open fills it from a
            // file.
            this.dataBase = new DB.Database(false, false);
            this.tran = this.dataBase.TransactionManager.StartTransaction();
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            if (this.blocks != null)
            {
                foreach (var block in this.blocks)
                {
                    block.Dispose();
                }

                this.blocks = null;
                this.blocksByName = null;
            }

            this.layerTable?.Dispose();
            this.layerTable = null;

            this.blockTable?.Dispose();
            this.blockTable = null;

            this.tran?.Dispose();
            this.tran = null;

            this.dataBase?.Dispose();
            this.dataBase = null;

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The get block by name.
        /// </summary>
        /// <param name="argName">The arg name.</param>
        /// <returns>The <see cref="IAcadBlock"/>.</returns>
        public IAcadBlock GetBlockByName(string argName)
        {
            // A cache hit skips the scan; on a miss the whole table is rescanned and the cache
            // rebuilt.
            if (this.blocksByName.TryGetValue(argName, out var existingBlock))
            {
                return existingBlock;
            }

            this.FillBlocks();

            this.blocksByName.TryGetValue(argName, out BlockWrapper result);
            return result;
        }

        /// <summary>
        /// The get block.
        /// </summary>
        /// <param name="argIndex">The arg index.</param>
        /// <returns>The <see cref="IAcadBlock"/>.</returns>
        public IAcadBlock GetBlock(int argIndex)
        {
            // Blocks are loaded lazily on first use and require Open to have run first.
            if (this.blocks == null)
            {
                this.FillBlocks();
            }

            return this.blocks[argIndex];
        }

        /// <summary>
        /// The get block count.
        /// </summary>
        /// <returns>The <see cref="int"/>.</returns>
        public int GetBlockCount()
        {
            if (this.blocks == null)
            {
                this.FillBlocks();
            }

            return this.blocks.Count;
        }

        /// <summary>
        /// The get ext max x.
        /// </summary>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetExtMaxX()
        {
            // Extents are read as stored in the file and are not recomputed.
            return this.dataBase.Extmax.X;
        }

        /// <summary>
        /// The get ext max y.
        /// </summary>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetExtMaxY()
        {
            return this.dataBase.Extmax.Y;
        }

        /// <summary>
        /// The get ext min x.
        /// </summary>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetExtMinX()
        {
            return this.dataBase.Extmin.X;
        }

        /// <summary>
        /// The get ext min y.
        /// </summary>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetExtMinY()
        {
            return this.dataBase.Extmin.Y;
        }

        /// <summary>
        /// The get layer count.
        /// </summary>
        /// <returns>The <see cref="int"/>.</returns>
        public int GetLayerCount()
        {
            int i = 0;
            // Layer tables expose no count, so the records are counted by walking them.
            foreach (DB.ObjectId layerId in this.layerTable)
            {
                i++;
            }

            return i;
        }

        /// <summary>
        /// The get lim max x.
        /// </summary>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetLimMaxX()
        {
            return this.dataBase.Limmax.X;
        }

        /// <summary>
        /// The get lim max y.
        /// </summary>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetLimMaxY()
        {
            return this.dataBase.Limmax.Y;
        }

        /// <summary>
        /// The get lim min x.
        /// </summary>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetLimMinX()
        {
            return this.dataBase.Limmin.X;
        }

        /// <summary>
        /// The get lim min y.
        /// </summary>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetLimMinY()
        {
            return this.dataBase.Limmin.Y;
        }

        /// <summary>
        /// The get measurement.
        /// </summary>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetMeasurement()
        {
            // The enum value is returned as a number, matching the integer given to
            // WriteMeasurement.
            return (double)this.dataBase.Measurement;
        }

        /// <summary>
        /// The set active space.
        /// </summary>
        /// <param name="argSpace">The arg space.</param>
        public void SetActiveSpace(uint argSpace)
        {
        }

        /// <summary>
        /// The open.
        /// </summary>
        /// <param name="argFileName">The arg file name.</param>
        public void Open(string argFileName)
        {
            // Only a .dwg extension, in any case, reads as DWG; every other extension is parsed as
            // DXF.
            if (Path.GetExtension(argFileName).Equals(".dwg", StringComparison.InvariantCultureIgnoreCase))
            {
                this.dataBase.ReadDwgFile(argFileName, FileShare.Read, false, null);
            }
            else
            {
                this.dataBase.DxfIn(argFileName, string.Empty);
            }

            // The tables are opened only after a file is loaded; layer and block calls fail before
            // Open.
            this.blockTable = (DB.BlockTable)this.dataBase.BlockTableId.GetObject(DB.OpenMode.ForRead);
            this.layerTable = (DB.LayerTable)this.dataBase.LayerTableId.GetObject(DB.OpenMode.ForRead);
        }

        /// <summary>
        /// The get layer name.
        /// </summary>
        /// <param name="argIndex">The arg index.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string GetLayerName(int argIndex)
        {
            int i = 0;
            // Layers are found by position in table order; an index out of range returns an empty
            // string.
            foreach (DB.ObjectId layerId in this.layerTable)
            {
                if (i == argIndex)
                {
                    using (DB.SymbolTableRecord record = (DB.SymbolTableRecord)layerId.GetObject(DB.OpenMode.ForRead))
                    {
                        return record.Name;
                    }
                }

                i++;
            }

            return string.Empty;
        }

        /// <summary>
        /// The is layer on.
        /// </summary>
        /// <param name="argLayerName">The arg layer name.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool IsLayerOn(string argLayerName)
        {
            // An unknown layer name makes the lookup fail rather than return false.
            var layer = (DB.LayerTableRecord)this.layerTable[argLayerName].GetObject(DB.OpenMode.ForRead);
            try
            {
                // A layer counts as on only when it is neither switched off nor frozen.
                return !layer.IsOff && !layer.IsFrozen;
            }
            finally
            {
                layer?.Dispose();
            }
        }

        /// <summary>
        /// The dispose teigha.
        /// </summary>
        public void DisposeTeigha()
        {
            this.Dispose();
        }

        /// <summary>
        /// The fill blocks.
        /// </summary>
        private void FillBlocks()
        {
            this.blocks = new List<BlockWrapper>();
            // The lists are rebuilt from scratch, so a repeated fill does not duplicate entries.
            this.blocksByName = new Dictionary<string, BlockWrapper>();
            foreach (DB.ObjectId blockId in this.blockTable)
            {
                DB.BlockTableRecord block = (DB.BlockTableRecord)blockId.GetObject(DB.OpenMode.ForRead);
                var blockWrapper = block.WrapBlock();
                this.blocks.Add(blockWrapper);
                // A later block with the same name replaces the earlier one in the name map, while
                // the list keeps both.
                this.blocksByName[block.Name] = blockWrapper;
            }
        }
    }
}
