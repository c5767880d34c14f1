/*
 * Wraps a source functional block as a Layer3 object with an id from Layer3Id.Create(), and
 * collects the key components and schematic file paths that implement it. Callers fill both lists
 * through the two add methods. The public lists are the live backing lists, so later additions
 * show through. Key components are appended without any duplicate check. Paths go through
 * AddIfNotExists with an ordinal, case-insensitive comparer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;

namespace Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign
{
    [DebuggerDisplay("ESD Function Info {" + nameof(Name) + "}")]
    public class ElectronicsSystemDesignFunctionInfo : Layer3ObjectBase
    {
        /// <summary>
        /// Read from SourceFunctionalBlock on every access, so it throws a NullReferenceException
        /// if the block is null.
        /// </summary>
        public string Name => SourceFunctionalBlock.Name;
        public FunctionalBlock SourceFunctionalBlock { get; }
        public IReadOnlyList<ElectronicsSystemDesignKeyComponentInfo> KeyComponents => keyComponents;
        public IReadOnlyList<string> ImplementingSchematicsFilePaths => implementingSchematicsFilePaths;

        private readonly List<ElectronicsSystemDesignKeyComponentInfo> keyComponents = new List<ElectronicsSystemDesignKeyComponentInfo>();
        private readonly List<string> implementingSchematicsFilePaths = new List<string>();

        public ElectronicsSystemDesignFunctionInfo(FunctionalBlock sourceFunctionalBlock) : base(Layer3Id.Create())
        {
            SourceFunctionalBlock = sourceFunctionalBlock;
        }

        public void AddKeyComponent(ElectronicsSystemDesignKeyComponentInfo keyComponent)
        {
            keyComponents.Add(keyComponent);
        }

        public void AddImplementingSchematicFilePath(string implementingSchematicFilePath)
        {
            // OrdinalIgnoreCase makes "A.SchDoc" and "a.schdoc" compare equal for this check.
            implementingSchematicsFilePaths.AddIfNotExists(implementingSchematicFilePath, StringComparer.OrdinalIgnoreCase);
        }
    }
}
