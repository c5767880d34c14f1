/*
 * Loads and saves a whole SimulatorManager as XML through DataContractSerializer and
 * SimulatorManagerData. Loading reads the data and picks the project board whose file name matches
 * the stored one. If none matches, it asks the user before falling back to the current board, then
 * converts the data against the chosen board. Loaded results that needed a default name or were
 * opened on a different board are flagged with IsConfigInStale.
 */
using System;
using System.IO;
using PDNA.Services;
using PCB;
using EDP;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Common;
using System.Runtime.Serialization;
using PDNAnalyzer.Serialization.Data;
using System.Linq;

namespace PDNAnalyzer.Serialization
{
    internal class PDNASerializtionService : IPDNASerializtionService
    {
        /// <summary>
        /// A free document project throws. The stored board name is compared with each project
        /// board by file name only, ignoring case. When none matches, boardFile is null and
        /// File.Exists returns false, so the current board is used after a No/Yes prompt, and
        /// answering No returns null. isMatchPerfect is true only when a same-name board exists on
        /// disk.
        /// </summary>
        private IPCB_Board FindMatchBoard(string fileName, SimulatorManagerData data, out bool isMatchPerfect)
        {
            isMatchPerfect = false;
            var adService = PDNAServiceProvider.ADService;

            var project = adService.GetCurrentProject();
            if (adService.IsFreeDocumentProject(project))
            {
                throw new Exception("Can not load PDNA file to a free project");
            }
            var boardFiles = adService.GetProjectBoardFileNames(project);
            var boardShortName = Path.GetFileName(data.BoardFileName);
            var boardFile = boardFiles.FirstOrDefault(x => boardShortName.Equals(Path.GetFileName(x), StringComparison.InvariantCultureIgnoreCase));
            //not found board with same name, use the current open board
            if (!File.Exists(boardFile))
            {
                boardFile = adService.GetCurrentBoard().GetState_FileName();
                if (!MessageBoxUtils.ConfirmNoYes($"{ Path.GetFileNameWithoutExtension(fileName)} was created for a different PCB design and may not be compatible.\nOpen anyway?", "Confirm"))
                {
                    return null;
                }
            }
            else
            {
                isMatchPerfect = true;
            }

            return adService.GetPCBBoardFromFile(boardFile);
        }

        public SimulatorManager LoadSimulatorFromFile(string fileName)
        {

            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                var serializer = new DataContractSerializer(typeof(SimulatorManagerData));
                SimulatorManagerData data;
                try
                {
                    // Any read failure is replaced by an exception with a fixed message.
                    data = (SimulatorManagerData)serializer.ReadObject(stream);
                }
                catch (Exception)
                {
                    throw new Exception("Can not load file");
                }

                var isMatchPerfect = false;
                var board = FindMatchBoard(fileName, data, out isMatchPerfect);
                if (board == null)
                {
                    return null;
                }
                // A missing name is taken from the file name and, like an imperfect board match,
                // marks the configuration as stale.
                var simulator = data.ToObject(board);
                if (simulator != null)
                {
                    if (string.IsNullOrEmpty(simulator.Name))
                    {
                        simulator.Name = Path.GetFileNameWithoutExtension(fileName);
                        simulator.IsConfigInStale = true;
                    }
                    if (!isMatchPerfect)
                    {
                        simulator.IsConfigInStale = true;
                    }
                }
                return simulator;
            }
        }

        public void SaveSimulatorToFile(SimulatorManager simulator, string fileName, bool useCompression)
        {
            // OpenOrCreate keeps an existing file's bytes, so the stream is cut at the current
            // position after writing; otherwise a shorter save would leave the tail of the old
            // file behind.
            using (var stream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write))
            {
                var serializer = new DataContractSerializer(typeof(SimulatorManagerData));
                var data = SimulatorManagerData.FromObject(simulator);
                serializer.WriteObject(stream, data);
                stream.SetLength(stream.Position);
            }
        }
    }
}
