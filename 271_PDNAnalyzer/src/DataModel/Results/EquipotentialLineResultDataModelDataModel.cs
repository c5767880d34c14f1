/*
 * Draws one set of equipotential lines and an optional color legend as meshes on a board layer,
 * and removes them again. The line meshes are built into JSON from the synthetic mesh children and
 * added once, with their board IDs kept in MeshIDs. The legend mesh ID is kept in InfoMeshId,
 * where -1 means none. Draw and RemoveMeshesFromBoard both lock MeshIDs, so drawing and removal do
 * not interleave. Each Draw replaces the legend but keeps existing line meshes until
 * RemoveMeshesFromBoard or DestroySelf deletes them.
 */
using System.Collections.Generic;
using Melnotro.Quadrics.Core.Layout;
using Melnotro.Quadrics.Core.Layout.Budgeting;
using Melnotro.Quadrics.Extentions;
using PDNAnalyzer.DataModel.Visualization.DTO;
using PDNAnalyzer.Extensions;
using System.Linq;
using Melnotro.Quadrics;
using Melnotro.Quadrics.Layout.VoltageDrop.Import.DCRDtos;
using PDNA.Simulation.Contracts.Dtos.Violations;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;
using PDNAnalyzer.Contracts.Interfaces.Helpers;
using PDNAnalyzer.DataModel.Objects;

namespace PDNAnalyzer.DataModel.Results
{
    public class EquipotentialLineResultDataModelDataModel : IEquipotentialLineResultDataModel
    {
        public List<ISynthethicMeshItemResultDataModel> MeshChildren { get; set; }

        /// <summary>
        /// Идентификаторы мешей эквипотенциальных на плате
        /// </summary>
        public List<int> MeshIDs { get; set; }
        
        public List<EquilineInfoItem> InfoMesh { get; set; }
        
        public int InfoMeshId { get; set; }

        private readonly IVisualisationSettings visualisationSettings;
        private readonly IPDNADocument document;
        private readonly RT_PCB.IPCB_Board board;
        private readonly Contracts.Repositories.IPDNARepository repository;

        public EquipotentialLineResultDataModelDataModel(List<EquilineInfoItem> infoMesh,
            IPDNADocument document,
            RT_PCB.IPCB_Board board,
            Contracts.Repositories.IPDNARepository repository,
            params ISynthethicMeshItemResultDataModel[] synthethicMeshItemResultDataModels)
        {
            this.document = document;
            visualisationSettings = document.VisualisationSettings;
            this.board = board;
            this.repository = repository;
            InfoMesh = null;
            InfoMeshId = -1;
            // Null entries in the params array are dropped, so MeshChildren can end up shorter
            // than the capacity reserved from the array length.
            MeshChildren = new List<ISynthethicMeshItemResultDataModel>(synthethicMeshItemResultDataModels.Length);
            foreach (var syntMesh in synthethicMeshItemResultDataModels)
            {
                if (syntMesh != null)
                    MeshChildren.Add(syntMesh);
            }

            MeshIDs = new List<int>();
            // The caller's list is stored by reference, so DestroySelf clearing InfoMesh also
            // empties that same list for the caller.
            InfoMesh = infoMesh;
        }

        public void Draw(PCB.IV7_Layer layer)
        {
            // Only the legend is deleted here; line meshes survive, and with a null layer the call
            // still clears the legend before returning.
            RemoveMeshesFromBoard(false, true);
            
            if (layer == null) 
                return;
            
            lock (MeshIDs)
            {
                DrawLineMesh(layer);
                DrawInfoMesh(layer);
            }
        }
        
        private void DrawLineMesh(PCB.IV7_Layer layer)
        {
            if (!(board is RT_PCB.IPCB_BoardEx boardEx)) 
                return;

            // Line meshes already on the board are kept, so the lines are added only while MeshIDs
            // is empty.
            if (MeshIDs.Count != 0) 
                return;

            // The Z correction comes from the simulation result layers and is baked into the mesh
            // JSON before it is added.
            var correctionValue = visualisationSettings.CalculateBoardZCorrection(document.SimulationResults.Layers);
            var meshJson = new MeshDto(MeshChildren.ToArray(), visualisationSettings, correctionValue).ToJsonString();
            MeshIDs.Add(boardEx.AddMeshToLayer(meshJson, (PCB.V7_Layer)layer));
        }

        private void DrawInfoMesh(PCB.IV7_Layer layer)
        {
            if (!(board is RT_PCB.IPCB_BoardEx boardEx))
                return;
            
            if (InfoMesh is not { Count: > 0 }) 
                return;

            var json = InfoMesh.ToArray().ToJsonColorLegend(document).ToJsonString();
            InfoMeshId = boardEx.AddMeshToLayer(json, (PCB.V7_Layer)layer);
        }

        public void RemoveMeshesFromBoard(bool removeLines = true, bool removeInfos = true)
        {
            lock (MeshIDs)
            {
                if (removeLines)
                {
                    foreach (var id in MeshIDs)
                        board.DeleteMesh(id);
                    MeshIDs.Clear();
                }

                // -1 marks that no legend is on the board; resetting to it keeps a second call
                // from deleting the same ID twice.
                if (removeInfos & (InfoMeshId != -1))
                {
                    board.DeleteMesh(InfoMeshId);
                    InfoMeshId = -1;
                }
            }
        }

        public void DestroySelf()
        {
            RemoveMeshesFromBoard();
            InfoMesh?.Clear();
        }
    }
}
