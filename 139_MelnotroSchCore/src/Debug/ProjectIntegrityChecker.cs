/*
 * Validates a project's unique identifiers in two stages: first that every UniqueIdGenerator's set
 * of used IDs matches the IDs held by the schematic objects, then, only if that passed, that no
 * object lacks an ID or shares one. Check skips validation while a schematic reload is running or
 * if one happened during validation; otherwise it logs the collected messages or, in test mode,
 * throws IntegrityCheckerException. A generator's private used-ID set is read by reflection under
 * the generator's own lock, and the HashSet's internal version counter shows whether it changed
 * between snapshot and comparison. Messages stop at MessagesLimit with one trailing "and more...".
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.ConsistencyStrategy;
using Melnotro.Sch.Layer2Base.Utils;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RT_SchDataModel;

namespace Melnotro.Sch.Core.Debug
{
    public class ProjectIntegrityChecker
    {
        public ProjectIntegrityChecker(ProjectData projectData)
        {
            this.projectData = projectData;
        }

        public IntegrityCheckerResult Check()
        {
            // While objects are being reloaded the generators and the data can legitimately
            // disagree, so the check reports success instead of validating.
            if (DebugAdapter.Instance.IsAnySchematicReloadingInProgress(projectData.Id))
            {
                return new IntegrityCheckerResult(true);
            }

            // Taken before any checking so that a reload starting or ending while the checks run
            // can be detected below and the failure discarded.
            var timeOfValidation = DateTime.Now;
            var result = CheckUniqueIdGeneratorsContent();
            // The uniqueness stage runs only after the generator stage passed, so a failing result
            // describes just the first stage that failed.
            if (result.Result)
            {
                result = CheckUniqueIdsUniqueness();
            }

            if (!result.Result)
            {
                // Any reload after timeOfValidation means the data may have changed mid-check, so
                // the failure is not trusted and success is returned.
                if (DebugAdapter.Instance.HasAnySchematicReloadingOccurredSince(projectData.Id, timeOfValidation))
                {
                    return new IntegrityCheckerResult(true);
                }

                var prefixMessage = $"Validation of {PathHelper.GetFileNameWithoutExtension(projectData.ProjectFilePath)}'s ProjectData:";
                var messages = result.Message.Split('\n').ToList();
                // A failing result always has at least one message; several messages are logged
                // one per line after the prefix, while a single one is logged on the same line as
                // the prefix.
                if (messages.Count != 1)
                {
                    if (DebugAdapter.Instance.TestMode)
                    {
                        throw new IntegrityCheckerException($"{prefixMessage}\n{result.Message}");
                    }

                    Logger.Error(prefixMessage);
                    messages.ForEach(msg => Logger.Error(msg));
                }
                else
                {
                    var errorMessage = $"{prefixMessage} {result.Message}";
                    if (DebugAdapter.Instance.TestMode)
                    {
                        throw new IntegrityCheckerException(errorMessage);
                    }

                    Logger.Error(errorMessage);
                }
            }

            return result;
        }

        /// <summary>
        /// In a free-documents project the project generator is expected to hold only the schematic
        /// document IDs and each schematic's own generator holds the IDs of that schematic's
        /// children; otherwise the project generator is expected to hold all of them. Returns
        /// success only when no message was produced.
        /// </summary>
        private IntegrityCheckerResult CheckUniqueIdGeneratorsContent()
        {
            var messages = new List<string>();
            var expectedUsedUniqueIds = new Dictionary<string, ISchDataObject>();
            if (PathHelper.IsFreeDocumentsProject(projectData.ProjectFilePath))
            {
                var uniqueIdGenerator = (UniqueIdGenerator)projectData.IdGenerator;
                var actualUsedUniqueIds = GetActualUsedUniqueIds(uniqueIdGenerator);
                // Item1 is null when the used-ID set could not be read by reflection; that
                // generator is then not compared.
                if (actualUsedUniqueIds.Item1 is not null)
                {
                    foreach (var schematicData in GetSchematicsToValidate())
                    {
                        AddUniqueIdFromSchematic(schematicData, expectedUsedUniqueIds);
                    }

                    CheckUniqueIdGeneratorContent(messages, actualUsedUniqueIds, expectedUsedUniqueIds, uniqueIdGenerator);
                    // Cleared so the per-schematic comparisons below start from an empty
                    // expectation.
                    expectedUsedUniqueIds.Clear();
                }

                // Count exceeds the limit only once "and more..." was added, so this continues
                // until the output is already truncated.
                if (messages.Count <= MessagesLimit)
                {
                    foreach (var schematicData in GetSchematicsToValidate())
                    {
                        uniqueIdGenerator = (UniqueIdGenerator)schematicData.IdGenerator;
                        actualUsedUniqueIds = GetActualUsedUniqueIds(uniqueIdGenerator);
                        if (actualUsedUniqueIds.Item1 is not null)
                        {
                            AddUniqueIdsFromSchematicObjects(schematicData, expectedUsedUniqueIds);
                            CheckUniqueIdGeneratorContent(messages, actualUsedUniqueIds, expectedUsedUniqueIds, uniqueIdGenerator);
                            expectedUsedUniqueIds.Clear();
                        }

                        if (messages.Count > MessagesLimit)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                var uniqueIdGenerator = (UniqueIdGenerator)projectData.IdGenerator;
                var actualUsedUniqueIds = GetActualUsedUniqueIds(uniqueIdGenerator);
                if (actualUsedUniqueIds.Item1 is not null)
                {
                    foreach (var schematicData in GetSchematicsToValidate())
                    {
                        AddUniqueIdFromSchematic(schematicData, expectedUsedUniqueIds);
                        AddUniqueIdsFromSchematicObjects(schematicData, expectedUsedUniqueIds);
                    }

                    CheckUniqueIdGeneratorContent(messages, actualUsedUniqueIds, expectedUsedUniqueIds, uniqueIdGenerator);
                }
            }

            return new IntegrityCheckerResult(messages.Count == 0, string.Join("\n", messages));
        }

        /// <summary>
        /// Takes, under the generator's lock, a copy of its private usedUniqueIds set together with
        /// the set's internal m_version counter. Returns (null, 0) when the field is missing or not
        /// a HashSet&lt;string&gt;; if the version field is not found the version defaults to 0.
        /// </summary>
        private (List<string>, int) GetActualUsedUniqueIds(UniqueIdGenerator uniqueIdGenerator)
        {
            (List<string>, int) result = (null, 0);
            uniqueIdGenerator.LockAndExecute(() =>
            {
                var usedUniqueIdsField = typeof(UniqueIdGenerator).GetField("usedUniqueIds", BindingFlags.NonPublic | BindingFlags.Instance);
                if (usedUniqueIdsField?.GetValue(uniqueIdGenerator) is HashSet<string> usedUniqueIds)
                {
                    var usedUniqueIdsList = usedUniqueIds.ToList();
                    var versionField = typeof(HashSet<string>).GetField("m_version", BindingFlags.NonPublic | BindingFlags.Instance);
                    // ReSharper disable once PossibleInvalidOperationException
                    var version = (versionField?.GetValue(usedUniqueIds) as int?).GetValueOrDefault();
                    result = (usedUniqueIdsList, version);
                }
            });
            return result;
        }

        private void AddUniqueIdFromSchematic(SchematicData schematicData, Dictionary<string, ISchDataObject> expectedUsedUniqueIds)
        {
            // The indexer overwrites, so a repeated ID keeps only its last owner; duplicates are
            // reported by the uniqueness stage instead.
            expectedUsedUniqueIds[schematicData.SchData.GetUniqueId()] = schematicData.SchData;
        }

        private void AddUniqueIdsFromSchematicObjects(SchematicData schematicData, Dictionary<string, ISchDataObject> expectedUsedUniqueIds)
        {
            // Same overwrite rule as above, applied to every child object of the schematic.
            foreach (var schDataObject in schematicData.SchData.GetAllHandledChildrenOfSchData())
            {
                expectedUsedUniqueIds[schDataObject.GetUniqueId()] = schDataObject;
            }
        }

        /// <summary>
        /// Re-reads the generator's version under its lock and compares only when it still equals
        /// the snapshot's version; if the set changed since the snapshot, nothing is reported.
        /// Otherwise it makes two passes, e.g. generator {A, B} against data {B, C}: A is reported
        /// as present only in the generator, B is confirmed, and C is reported as present only in
        /// the ProjectData.
        /// </summary>
        private void CheckUniqueIdGeneratorContent(List<string> messages, (List<string> UsedUniqueIds, int Version) actualUsedUniqueIds,
            Dictionary<string, ISchDataObject> expectedUsedUniqueIds, UniqueIdGenerator uniqueIdGenerator)
        {
            var shouldCheckingBePerformed = false;
            uniqueIdGenerator.LockAndExecute(() =>
            {
                var usedUniqueIdsField = typeof(UniqueIdGenerator).GetField("usedUniqueIds", BindingFlags.NonPublic | BindingFlags.Instance);
                if (usedUniqueIdsField?.GetValue(uniqueIdGenerator) is HashSet<string> usedUniqueIds)
                {
                    var versionField = typeof(HashSet<string>).GetField("m_version", BindingFlags.NonPublic | BindingFlags.Instance);
                    // ReSharper disable once PossibleInvalidOperationException
                    if ((versionField?.GetValue(usedUniqueIds) as int?).GetValueOrDefault() == actualUsedUniqueIds.Version)
                    {
                        shouldCheckingBePerformed = true;
                    }
                }
            });
            if (shouldCheckingBePerformed)
            {
                var confirmedUniqueIds = new HashSet<string>(17);
                foreach (var actualUsedUniqueId in actualUsedUniqueIds.UsedUniqueIds)
                {
                    if (expectedUsedUniqueIds.ContainsKey(actualUsedUniqueId))
                    {
                        confirmedUniqueIds.Add(actualUsedUniqueId);
                    }
                    else
                    {
                        var processName = string.Empty;
                        AddMessage(messages, $"UniqueID = {actualUsedUniqueId} ({(processName.Length == 0 ? "---" : processName)}) is present in the UniqueIdGenerator but isn't a part of the ProjectData.");
                        if (messages.Count > MessagesLimit)
                        {
                            // Leaves the whole method, skipping the second pass, once the message
                            // list is truncated.
                            return;
                        }
                    }
                }

                foreach (var expectedUsedUniqueId in expectedUsedUniqueIds.Keys)
                {
                    // IDs confirmed in the first pass are skipped; only data IDs the generator
                    // lacks remain.
                    if (!confirmedUniqueIds.Contains(expectedUsedUniqueId))
                    {
                        var parentInformation = GetInformationAboutUniqueIdOwner(expectedUsedUniqueIds[expectedUsedUniqueId]);
                        AddMessage(messages, $"UniqueID = {expectedUsedUniqueId} ({parentInformation}) isn't present in the UniqueIdGenerator but is a part of the ProjectData.");
                        if (messages.Count > MessagesLimit)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In a free-documents project each schematic gets a fresh dictionary, so children are
        /// checked for duplicates only within their schematic and only document IDs are compared
        /// across schematics. Otherwise every ID collected from a schematic is then checked against
        /// all earlier schematics through the shared uniqueIds map.
        /// </summary>
        private IntegrityCheckerResult CheckUniqueIdsUniqueness()
        {
            var messages = new List<string>();
            var uniqueIds = new Dictionary<string, ISchDataObject>();
            if (PathHelper.IsFreeDocumentsProject(projectData.ProjectFilePath))
            {
                foreach (var schematicData in GetSchematicsToValidate())
                {
                    // CheckDataObject is evaluated first, so the document ID is always recorded;
                    // the children are skipped only when that ID was a duplicate and the message
                    // list is already truncated.
                    if (CheckDataObject(schematicData.SchData.GetUniqueId(), schematicData.SchData, schematicData) || messages.Count <= MessagesLimit)
                    {
                        CheckUniqueIdsUniqueness(messages, schematicData, new Dictionary<string, ISchDataObject>());
                    }

                    if (messages.Count > MessagesLimit)
                    {
                        break;
                    }
                }
            }
            else
            {
                foreach (var schematicData in GetSchematicsToValidate())
                {
                    // Seeded with the document's own ID so a child sharing it counts as an
                    // in-schematic duplicate.
                    var schUniqueIds = new Dictionary<string, ISchDataObject>() { { schematicData.SchData.GetUniqueId(), schematicData.SchData } };
                    CheckUniqueIdsUniqueness(messages, schematicData, schUniqueIds);
                    if (messages.Count <= MessagesLimit)
                    {
                        foreach (var kvp in schUniqueIds)
                        {
                            // Stops early only when a cross-schematic duplicate was found and the
                            // message list is already truncated.
                            if (!CheckDataObject(kvp.Key, kvp.Value, schematicData) && messages.Count > MessagesLimit)
                            {
                                break;
                            }
                        }
                    }

                    if (messages.Count > MessagesLimit)
                    {
                        break;
                    }
                }
            }

            return new IntegrityCheckerResult(messages.Count == 0, string.Join("\n", messages));

            // Records the first owner of an ID in uniqueIds and reports any later owner as a
            // cross-schematic duplicate, returning false; the first owner stays recorded, so a
            // third owner is reported against it too.
            bool CheckDataObject(string uniqueId, ISchDataObject dataObject, SchematicData schematicData)
            {
                if (uniqueIds.TryGetValue(uniqueId, out var previousDataObject))
                {
                    AddMessage(messages, $"UniqueID = {uniqueId} is duplicated between two different schematics: {GetInformationAboutUniqueIdOwner(previousDataObject)} from {previousDataObject.GetOwnerContainer()?.GetType().Name ?? "---"} (SCH:{(previousDataObject as SchDataObject)?.GetDocument().GetUniqueId()}) & {GetInformationAboutUniqueIdOwner(dataObject)} from {dataObject.GetOwnerContainer()?.GetType().Name ?? "---"} (SCH:{schematicData.SchData.GetUniqueId()})");
                    return false;
                }
                uniqueIds.Add(uniqueId, dataObject);
                return true;
            }
        }

        private IEnumerable<SchematicData> GetSchematicsToValidate()
        {
            // The electronics system design document is validated after the schematics when
            // present.
            if (projectData.ElectronicsSystemDesignDocument is not null)
            {
                return projectData.Schematics.Values
                    .Concat(projectData.ElectronicsSystemDesignDocument);
            }

            return projectData.Schematics.Values;
        }

        /// <summary>
        /// Reports objects with an empty ID and IDs shared by two different objects within one
        /// schematic; meeting the same object again is not a duplicate. Each ID seen is written
        /// into schUniqueIds, which the caller may use afterwards, and the loop stops once the
        /// message list is truncated.
        /// </summary>
        private void CheckUniqueIdsUniqueness(List<string> messages, SchematicData schematicData, Dictionary<string, ISchDataObject> schUniqueIds)
        {
            foreach (var schDataObject in schematicData.SchData.GetAllHandledChildrenOfSchData())
            {
                var uniqueId = schDataObject.GetUniqueId();
                if (uniqueId.Length == 0)
                {
                    AddMessage(messages, $"Missing UniqueID on {GetInformationAboutUniqueIdOwner(schDataObject)} from {schDataObject.GetOwnerContainer()?.GetType().Name ?? "---"} ({schematicData.GetFilePath()})");
                    if (messages.Count <= MessagesLimit)
                    {
                        continue;
                    }

                    return;
                }

                if (schUniqueIds.TryGetValue(uniqueId, out var previousDataObject) && schDataObject != previousDataObject)
                {
                    AddMessage(messages, $"UniqueID = {uniqueId} is duplicated in a single schematic ({schematicData.GetFilePath()}): {GetInformationAboutUniqueIdOwner(previousDataObject)} from {previousDataObject.GetOwnerContainer()?.GetType().Name ?? "---"} & {GetInformationAboutUniqueIdOwner(schDataObject)} from {schDataObject.GetOwnerContainer()?.GetType().Name ?? "---"}");
                    if (messages.Count <= MessagesLimit)
                    {
                        continue;
                    }

                    return;
                }

                schUniqueIds[uniqueId] = schDataObject;
            }
        }

        private string GetInformationAboutUniqueIdOwner(ISchDataObject dataObject)
        {
            // The type name alone, e.g. for a non-graphical object; graphical objects also get
            // their location appended.
            var result = dataObject.GetType().Name;
            if (dataObject is Melnotro.Sch.Interfaces.Objects.ISchDataGraphicalObject graphicalObject)
            {
                result += $" {graphicalObject.GetLocation().GetString()}";
            }

            return result;
        }

        /// <summary>
        /// With a limit of 50, the first 50 messages are kept, the 51st call adds "and more...",
        /// and later calls add nothing; a count above the limit therefore signals truncation to the
        /// callers.
        /// </summary>
        private void AddMessage(List<string> messages, string newMessage)
        {
            if (messages.Count < MessagesLimit)
            {
                messages.Add(newMessage);
            }
            else if (messages.Count == MessagesLimit)
            {
                messages.Add("and more...");
            }
        }

        private readonly ProjectData projectData;
        private const int MessagesLimit = 50;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
