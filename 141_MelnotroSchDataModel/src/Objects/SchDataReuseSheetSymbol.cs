/*
 * A sheet symbol that stands for an instance of a reuse block and keeps the block metadata in an
 * owned SchDataReuseBlockImplementationInfo. At construction the symbol registers itself as that
 * object's block-name and parameter provider. Until the info is dissolved, the block name is
 * therefore the sheet name text and the parameters are the symbol's first-level parameter
 * children. The design item id and GUID accessors are redirected into the info, and copying and
 * default-reset reach it after the sheet-symbol fields.
 */
using Melnotro.Edp.Interfaces.Extenstions;
using RT_SchDataModel;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataReuseSheetSymbol : SchDataSheetSymbol, ISchDataReuseSheetSymbol
    {
        /// <summary>
        /// The ReuseBlockInfo initializer runs before the base constructor, so the info exists when
        /// the providers are wired here.
        /// </summary>
        public SchDataReuseSheetSymbol(ISch_BasicContainer? owner, TObjectId objectId) : base(owner, objectId)
        {
            this.SetAsBlockNameProvider();
            this.SetAsParameterProvider();
        }

        public ISchDataReuseBlockImplementationInfo ReuseBlockInfo { get; } = new SchDataReuseBlockImplementationInfo();

        /// <summary>
        /// Reads and writes the sheet name text directly, so renaming the sheet renames the block
        /// while providers are attached.
        /// </summary>
        public string? BlockName
        {
            get => this.GetSheetName().GetText();
            set => this.GetSheetName().SetText(value);
        }

        public Dictionary<string, string> PowerObjectsNameMappings { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> ServerParametersNames { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public bool DesignatorLocked { get; set; } = false;

        public override string? GetDesignItemId() => this.ReuseBlockInfo.DesignItemId;
        public override void SetDesignItemId(string? value) => this.ReuseBlockInfo.DesignItemId = value;

        /// <summary>
        /// Keeps ReuseBlockId equal to the symbol's unique id whenever that id is updated.
        /// </summary>
        public override void UpdateUniqueId(string? value)
        {
            base.UpdateUniqueId(value);

            this.ReuseBlockInfo.ReuseBlockId = this.GetUniqueId();
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            if (dataObject is not ISchDataReuseSheetSymbol target)
            {
                return;
            }

            target.DesignatorLocked = this.DesignatorLocked;
            target.PowerObjectsNameMappings.Clear();
            this.PowerObjectsNameMappings.ForEach(item => target.PowerObjectsNameMappings.Add(item.Key, item.Value));
            target.ServerParametersNames.Clear();
            this.ServerParametersNames.ForEach(item => target.ServerParametersNames.Add(item));
            // The info is copied after the symbol fields; its BlockName write goes through the
            // target info's provider, if it has one, into the target's sheet name.
            this.ReuseBlockInfo.CopyFieldsTo(target.ReuseBlockInfo);
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);

            this.DesignatorLocked = false;
            this.PowerObjectsNameMappings.Clear();
            this.ServerParametersNames.Clear();
            // The info's SetDefault assigns an empty BlockName through the provider, so the sheet
            // name text is cleared after base.SetDefault has run.
            this.ReuseBlockInfo.SetDefault(unit);

            this.SetColor(Preferences.SchDataColorPreferences.Instance.GetReuseSheetSymbolBorder());
            this.SetAreaColor(Preferences.SchDataColorPreferences.Instance.GetReuseSheetSymbolFill());
        }

        private void SetAsBlockNameProvider()
        {
            this.ReuseBlockInfo.SetBlockNameProvider(this.GetBlockName, this.SetBlockName);
        }

        private string GetBlockName()
        {
            return this.BlockName!;
        }

        private void SetBlockName(string blockName)
        {
            this.BlockName = blockName;
        }

        private void SetAsParameterProvider()
        {
            this.ReuseBlockInfo.SetParametersProvider(this.GetParameters);
        }

        private IEnumerable<KeyValuePair<string, string>> GetParameters()
        {
            var iterator = new SchDataIterator(this);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(new TObjectSet(TObjectId.eParameter));
            // Select is deferred, so names and texts are read only when the sequence is
            // enumerated, and each Parameters read on an undissolved info builds a fresh iterator.
            return iterator.GetObjects<ISchDataParameter>().Select(param => new KeyValuePair<string, string>(param.GetName()!, param.GetText()!));
        }

        #region guid

        /// <summary>
        /// These overrides keep the GUIDs in the info object rather than in the base sheet symbol,
        /// so copying or comparing the info carries them.
        /// </summary>
        public override string? GetVaultGUID() => this.ReuseBlockInfo.BlockVaultGuid;
        public override void SetVaultGUID(string? value) => this.ReuseBlockInfo.BlockVaultGuid = value;

        public override string? GetItemGUID() => this.ReuseBlockInfo.BlockItemGuid;
        public override void SetItemGUID(string? value) => this.ReuseBlockInfo.BlockItemGuid = value;

        public override string? GetRevisionGUID() => this.ReuseBlockInfo.BlockItemRevisionGuid;
        public override void SetRevisionGUID(string? value) => this.ReuseBlockInfo.BlockItemRevisionGuid = value;
        #endregion
    }
}
