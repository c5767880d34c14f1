/*
 * Represents a schematic block: a parametrized group whose name lives in a designator's text and
 * whose reuse metadata sits in a SchDataReuseBlockImplementationInfo. The constructor wires
 * callbacks into that info object so it can read and write the block name and list the block's own
 * parameters at call time. Geometry and style are plain properties kept beside the group's
 * contents. Moves, copies and defaults each delegate to the base and then update them explicitly.
 * The designator is reported as an extra field object after the base fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Enumerations;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataSchematicBlock : SchDataParametrizedGroup, ISchDataSchematicBlock
    {
        /// <summary>
        /// Keys compare case-insensitively, so names differing only in case map to a single entry.
        /// </summary>
        public Dictionary<string, string> PowerObjectsNameMappings { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public HashSet<string> ServerParametersNames { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public ISchDataReuseBlockImplementationInfo ReuseBlockInfo { get; } = new SchDataReuseBlockImplementationInfo();

        public SchDataSchematicBlock(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
            designator = new SchDataDesignator(null, TObjectId.eDesignator);
            designator.SetName("Designator");
            // Both providers are registered before ReuseBlockInfo is used; they read through this
            // instance's designator and children each time they are called.
            SetAsBlockNameProvider();
            SetAsParameterProvider();
        }

        /// <summary>
        /// Backed by the designator's text, so renaming the block and editing the designator text
        /// are the same change.
        /// </summary>
        public string BlockName
        {
            get => designator.GetText();
            set => designator.SetText(value);
        }

        public string DesignItemId
        {
            get => ReuseBlockInfo.DesignItemId;
            set => ReuseBlockInfo.DesignItemId = value;
        }

        public TLocation Corner { get; set; }

        public TLineStyle LineStyle { get; set; }

        public TSize LineWidth { get; set; }

        public TRotationBy90 Orientation { get; set; }

        public bool IsSolid { get; set; }

        public bool Transparent { get; set; }

        public bool DesignatorLocked { get; set; }

        public string SourceLibraryName { get; set; }

        public ISchDataDesignator GetDesignator()
        {
            return designator;
        }

        public void SetDesignator(ISchDataDesignator value)
        {
            designator = value;
        }

        public override void UpdateUniqueId(string value)
        {
            base.UpdateUniqueId(value);
            // Runs after the base update so ReuseBlockId picks up the id just stored, keeping the
            // two in step.
            ReuseBlockInfo.ReuseBlockId = GetUniqueId();
        }

        public override void MoveByXY(int x, int y)
        {
            base.MoveByXY(x, y);
            // Corner is stored apart from the group's contents, so it is shifted here; without
            // this the corner would stay put while the block moved.
            Corner = Corner.MoveBy(x, y);
        }

        public override void SetIsSchematicBlockObject(bool value)
        {
            // Always passes false as the second argument of the two-parameter overload.
            SetIsSchematicBlockObject(value, false);
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            ISchDataSchematicBlock schematicBlock = dataObject as ISchDataSchematicBlock;
            if (schematicBlock == null) { return; }
            schematicBlock.Corner = Corner;
            schematicBlock.LineStyle = LineStyle;
            schematicBlock.LineWidth = LineWidth;
            schematicBlock.Orientation = Orientation;
            schematicBlock.IsSolid = IsSolid;
            schematicBlock.Transparent = Transparent;
            schematicBlock.DesignatorLocked = DesignatorLocked;
            schematicBlock.SourceLibraryName = SourceLibraryName;

            // Target collections are cleared first, so the copy replaces what the target already
            // held rather than merging with it.
            schematicBlock.PowerObjectsNameMappings.Clear();
            PowerObjectsNameMappings.ForEach(item =>
            {
                schematicBlock.PowerObjectsNameMappings.Add(item.Key, item.Value);
            });

            schematicBlock.ServerParametersNames.Clear();
            ServerParametersNames.ForEach(item =>
            {
                schematicBlock.ServerParametersNames.Add(item);
            });
            ReuseBlockInfo.CopyFieldsTo(schematicBlock.ReuseBlockInfo);
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            Corner = new TLocation { X = Rt_Schematic.Consts.cDefaultRectangleCornerX[unit], Y = Rt_Schematic.Consts.cDefaultRectangleCornerY[unit] };
            LineStyle = TLineStyle.eLineStyleSolid;
            LineWidth = TSize.eSmall;
            Orientation = TRotationBy90.eRotate0;
            IsSolid = true;
            Transparent = false;
            DesignatorLocked = false;
            SourceLibraryName = null;

            PowerObjectsNameMappings.Clear();
            ServerParametersNames.Clear();
            // The reuse info and both collections are reset together, so a defaulted block carries
            // no mappings or names from earlier use.
            ReuseBlockInfo.SetDefault(unit);

            SetColor(Preferences.SchDataColorPreferences.Instance.GetSchematicBlockBorder());
            SetAreaColor(Preferences.SchDataColorPreferences.Instance.GetSchematicBlockFill());
        }

        public override IEnumerable<ISchDataObject> GetFieldObjects()
        {
            foreach (ISchDataObject field in base.GetFieldObjects())
            {
                yield return field;
            }
            yield return designator;
        }

        private void SetAsBlockNameProvider()
        {
            ReuseBlockInfo.SetBlockNameProvider(GetBlockName, SetBlockName);
        }

        private string GetBlockName()
        {
            return BlockName;
        }

        private void SetBlockName(string blockName)
        {
            BlockName = blockName;
        }

        private void SetAsParameterProvider()
        {
            ReuseBlockInfo.SetParametersProvider(GetParameters);
        }

        private IEnumerable<KeyValuePair<string, string>> GetParameters()
        {
            var iterator = new SchDataIterator(this);
            // First-level depth plus the parameter filter limits the result to parameters owned
            // directly by this block; e.g. a block with parameters A and B and a child holding C
            // yields pairs only for A and B.
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(new TObjectSet(TObjectId.eParameter));
            // The Select is deferred, so the name/text pairs are produced as the caller enumerates
            // them.
            return iterator
                .GetObjects<ISchDataParameter>()
                .Select(param => new KeyValuePair<string, string>(param.GetName(), param.GetText()));
        }
        private ISchDataDesignator designator;
    }
}
