/*
 * Turns a loaded constraint database, reached through the static DataBase field, into one XML
 * document with three sections: the constraint definition catalog, the design connectivity
 * (electrical nets, physical nets, pin pairs, parts, components and pins) and the design-wide
 * objects such as layers, classes, rules, vias and schemes. Translate picks the catalog selector,
 * builds the CES-pin-to-component map, then walks the sections in order, and object constraint
 * lists go through ConstraintToXml, which merges stored values with definition defaults. Most
 * child lists are stored as delta-encoded index arrays that each method decodes with the same
 * running-index loop. SaveToFile writes the built document, and Dispose writes the messages
 * gathered in fLog to a log file in the output folder.
 */
using RT_Importer;
using static Melnotro.Importer.Expedition.Ces.MDX_Structure;
using static Melnotro.Importer.Expedition.Ces.MDX_CesDefReader;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using static Melnotro.Importer.Expedition.Ces.MDx_Reader;
using System.Text;
using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importer.Expedition.Ces
  {
  /// <summary>
  /// Holds the translator only as a nested type; the static class has no members of its own.
  /// </summary>
  public static class MDX_CesTranslator
  {
  /// <summary>
  /// Usage order: construct with an output folder, make sure DataBase is assigned, call Translate,
  /// then SaveToFile, and dispose to flush the log.
  /// </summary>
  public class TCesTranslator: DisposableObject
    {
      #region public static fields
      /// <summary>
      /// Shared by every instance and read by every conversion method; nothing in this class
      /// assigns it, so it must be set before Translate.
      /// </summary>
      public static TMDx_Database DataBase;
      #endregion
      #region protected fields
      /// <summary>
      /// Set by Translate and used only through null-conditional calls, so a null log section just
      /// silences the read-error messages.
      /// </summary>
      RT_Importer.ILogSection fLogSection;
      /// <summary>
      /// Maps a 1-based CES pin number to the 1-based index of the component that owns it; filled
      /// by BuildMaps and read by GetPinName.
      /// </summary>
      protected Dictionary<int, int> fCesPinToComponentMap;
      /// <summary>
      /// Folder where Dispose writes CesTranslator.Log.
      /// </summary>
      protected string fOutputPath;
      /// <summary>
      /// Stays null until Translate builds it; SaveToFile writes nothing while it is null.
      /// </summary>
      protected XDocument fDoc;
      /// <summary>
      /// Collects the undefined-constraint messages produced by ConstraintToXml; written out line
      /// by line on Dispose.
      /// </summary>
      protected List<string> fLog;
      #endregion
      #region private methods
      /// <summary>
      /// Writes the constraints of one object under node. constData is a delta-encoded list of
      /// positions into the parallel ConstDefinition and ConstVal properties, and the ID/value
      /// pairs found there are gathered into LocalConstf. The output then follows the owner type's
      /// expected constraint IDs in order, using the stored value when present and the definition's
      /// default otherwise. Empty or "?" values produce no element, and a Constraints wrapper that
      /// ends up empty is removed again.
      /// </summary>
      private void ConstraintToXml(XElement node, TNumberArray constData, TMDx_CesObjType owner)
      {
        Dictionary<int,string> LocalConstf;
        List<int> ExpectedConstraints;
        int i, j;
        TMDx_ConstDef ConstraintDef;

        // PropIdx holds constraint IDs and PropVal the matching value strings; both are indexed by
        // the same decoded position j.
        TMDx_IntegerProperty PropIdx = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["ConstDefinition"];
        TMDx_BaseProperty PropVal = DataBase.Configs.Catalog.PropByName["ConstVal"];

        LocalConstf = new Dictionary<int, string>();
        // The constraint IDs allowed for this owner type. When this is null or empty, the stored
        // values are still checked and logged below, but nothing is written.
        ExpectedConstraints = DataBase.CesDef.ConstranitsByParent[owner];
            if (constData != null && PropIdx != null && PropVal != null)
              {
               // Decoding of the position list: start at -2; a nonzero entry v advances by v+1 and
               // a zero advances by one. Example: [1, 0, 3] gives positions 0, 1 and 5; a leading
               // 0 gives -1, which the range test skips.
               j = -2;
            for (i = 0; i < constData.FCount; i++) {
              if (constData.Data[i] != 0) {
                j = j + constData.Data[i] + 1;
              }
              else {
                j++;
              }
              // The upper bound uses the ID property's count; PropVal is read at the same position
              // on the assumption that both lists run in parallel.
              if (j >= 0 && j <= PropIdx.Count - 1) {
                // Dictionary.Add throws if the same constraint ID appears twice in one object's
                // list.
                LocalConstf.Add(PropIdx.Data[j], PropVal.Strings[j]);
                ConstraintDef = DataBase.CesDef.ConstranitById[PropIdx.Data[j]];
                if (ConstraintDef != null) {
                  // IDs the owner type does not expect are only logged; they never reach the
                  // output, because the writing loop below is driven by ExpectedConstraints.
                  if (ExpectedConstraints == null || !ExpectedConstraints.Contains(ConstraintDef.Idx)) {
                    fLog.Add("!!!Constraint ID:"+PropIdx.Data[j].ToString()+" Not defined for Parent"+((int)owner).ToString());
                  }
                }
                else {
                  fLog.Add("!!!NO_DEFINITION for Constraint ID:"+PropIdx.Data[j].ToString());
                }
              }
            }
        }
        // Returning here leaves node with no Constraints child at all.
        if (ExpectedConstraints == null || ExpectedConstraints.Count < 1) {
          return;
        }
        XElement xmlConstraints = new XElement("Constraints");
        node.Add(xmlConstraints);
        int sz = ExpectedConstraints.Count;
        for (i = 0; i < sz; i++) {
          ConstraintDef = DataBase.CesDef.ConstranitById[ExpectedConstraints[i]];
          if (ConstraintDef == null) {
            fLog.Add("!!!NO_DEFINITION for Constraint ID:"+ExpectedConstraints[i].ToString());
            continue;
          }
          string value;
          // A stored value wins over the default; an expected ID with no stored value falls back
          // to DefValue, so constraints can be written even when constData is null.
          if (LocalConstf.TryGetValue(ExpectedConstraints[i], out value) == false) {
            value = ConstraintDef.DefValue;
          }
          // Both an empty value and the literal "?" count as no value and are not written.
          if (!string.IsNullOrEmpty(value) && !string.Equals(value, "?")) {
            XElement xmlConstraint = new XElement("Constraint");
            xmlConstraints.Add(xmlConstraint);
            xmlConstraint.SetAttributeValue("name", ConstraintDef.Name);
            xmlConstraint.SetAttributeValue("type", ConstraintDef.ValTypeStr);
            xmlConstraint.SetAttributeValue("value", value);
          }
        }
        // When nothing passed the filter, the empty Constraints element is removed, together with
        // any whitespace-only text nodes directly before it, so the parent keeps neither an empty
        // wrapper nor blank text.
        if (!xmlConstraints.HasElements) {
          XNode xnd = xmlConstraints.PreviousNode;
          while ((xnd is XText) && string.IsNullOrWhiteSpace(((XText)xnd).Value)) {
            XNode whitespaceNode = xnd;
            xnd = xnd.PreviousNode;
            whitespaceNode.Remove();
          }
          xmlConstraints.Remove();
        }
      LocalConstf.Clear();
      LocalConstf = null;
      }
      /// <summary>
      /// Dumps the whole constraint definition catalog under a ConstDef element, independent of the
      /// design data. It first writes each definition with its ID, name, default, value type and
      /// definition type, the parent object types it may attach to and the levels it belongs to. It
      /// then writes each level with the definitions it lists. Level and definition names are
      /// looked up by ID and left out when the lookup returns null.
      /// </summary>
      private void ConstrDefinitionToXml(XElement node)
      {
        XElement xmlConstrRoot = new XElement("ConstDef");
        node.Add(xmlConstrRoot);
        XElement xmlConstr = new XElement("Constraints");
        xmlConstrRoot.Add(xmlConstr);
        int i;
        int sz = DataBase.CesDef.DefsCnt;

        XElement constraint, constraints, xmlItem;
        TMDx_ConstDef ConstraintDef;
        TMDx_ConstLevelInfo LevelInfo;
        for (i = 0; i < sz; i++) {
          ConstraintDef = DataBase.CesDef.ConstranitByIdx[i];
          constraint = new XElement("Constraint");
          xmlConstr.Add(constraint);
          constraint.SetAttributeValue("id", ConstraintDef.Idx.ToString());
          constraint.SetAttributeValue("name", ConstraintDef.Name);
          constraint.SetAttributeValue("default_value", ConstraintDef.DefValue);
          constraint.SetAttributeValue("value_type", ConstraintDef.ValTypeStr);
          constraint.SetAttributeValue("def_type", ConstraintDef.DefTypeStr);
          if (ConstraintDef.ParentCnt > 0) {
            constraints = new XElement("Parents");
            constraint.Add(constraints);
            int psz = ConstraintDef.ParentCnt;
            for (int k = 0; k < psz; k++) {
              xmlItem = new XElement("Parent");
              constraints.Add(xmlItem);
              xmlItem.SetAttributeValue("id", ConstraintDef.Parent[k].ToString());
              // Parent entries are indexes into ParentNameByIdx, which supplies the owner type
              // name written as type.
              xmlItem.SetAttributeValue("type", DataBase.CesDef.ParentNameByIdx[ConstraintDef.Parent[k]]);
            }
          }
          if (ConstraintDef.LevelCnt > 0) {
            constraints = new XElement("Levels");
            constraint.Add(constraints);
            int lsz = ConstraintDef.LevelCnt;
            for (int k = 0; k < lsz; k++) {
              xmlItem = new XElement("Level");
              constraints.Add(xmlItem);
              xmlItem.SetAttributeValue("id", ConstraintDef.Level[k].ToString());
              LevelInfo = DataBase.CesDef.LevelInfoById[ConstraintDef.Level[k]];
              if (LevelInfo != null) {
                xmlItem.SetAttributeValue("name", LevelInfo.Name);
              }
            }
          }
        }
        // xmlConstr is reused for the second list, LevelInfo, which is a sibling of Constraints
        // under ConstDef.
        xmlConstr = new XElement("LevelInfo");
        xmlConstrRoot.Add(xmlConstr);
        int n = DataBase.CesDef.LevelInfoCnt;
        for (i = 0; i < n; i++) {
          LevelInfo = DataBase.CesDef.LevelInfoByIdx[i];
          constraint = new XElement("Level");
          xmlConstr.Add(constraint);
          constraint.SetAttributeValue("id", LevelInfo.Idx.ToString());
          constraint.SetAttributeValue("name", LevelInfo.Name);
          if (LevelInfo.DefCnt > 0) {
            constraints = new XElement("Defs");
            constraint.Add(constraints);
            int dsz = LevelInfo.DefCnt;
            for (int k = 0; k < dsz; k++) {
              xmlItem = new XElement("Def");
              constraints.Add(xmlItem);
              xmlItem.SetAttributeValue("id", LevelInfo.Def[k].ToString());
              ConstraintDef = DataBase.CesDef.ConstranitById[LevelInfo.Def[k]];
              if (ConstraintDef != null) {
                xmlItem.SetAttributeValue("name", ConstraintDef.Name);
              }
            }
          }
        }
      }
      /// <summary>
      /// Electrical nets come before parts inside Connectivity. Both branches end in GetPinName, so
      /// they rely on the pin map that Translate builds beforehand.
      /// </summary>
      private void ConnectivityToXml(XElement node)
      {
        XElement xmlConnectivity = new XElement("Connectivity");
        node.Add(xmlConnectivity);
        ElectricalNetsToXml(xmlConnectivity);
        PartsToXml(xmlConnectivity);
      }
      /// <summary>
      /// Emits one ElecNet for each non-empty entry of the ElectriclaNetUID property. The UID
      /// string only acts as a presence filter; the written name is built from the net's physical
      /// nets by GenerateElectricalNetName. All properties read here are parallel arrays indexed by
      /// the same electrical net position k, and a missing property skips the whole section without
      /// an ElecNets element.
      /// </summary>
      private void ElectricalNetsToXml(XElement node)
      {
        TMDx_BaseProperty PropElectricalNetName = DataBase.Configs.Catalog.PropByName["ElectriclaNetUID"];
        TMDx_BaseProperty PropConstclssName = DataBase.Configs.Catalog.PropByName["ConstraintClassNam"];
        TMDx_IntegerProperty PropConstcnlssRef = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["ElectriclaNet2ConstraintClass"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ElectriclaNetConst"];
        TMDx_ArrayListProperty PropPhyNetList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ElectriclaNetPhNet"];
        TMDx_ArrayListProperty PropPinPairList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ElectriclaNetPinPair"];
        if (PropElectricalNetName == null || PropConstclssName == null || PropConstcnlssRef == null
             || PropConstraintList == null || PropPhyNetList == null || PropPinPairList == null) {
          return;
        }
        XElement xmlElectricalNets = new XElement("ElecNets");
        node.Add(xmlElectricalNets);
        XElement xmlElectricalNet;
        int sz = PropElectricalNetName.StringsCount;
        for (int k = 0; k < sz; k++) {
          if (!string.IsNullOrEmpty(PropElectricalNetName.Strings[k])) {
            xmlElectricalNet = new XElement("ElecNet");
            xmlElectricalNets.Add(xmlElectricalNet);
            xmlElectricalNet.SetAttributeValue("name", GenerateElectricalNetName(PropPhyNetList.Data[k]));
            // The constraint class reference is 1-based, and 0 means no class; reference 3 reads
            // ConstraintClassNam entry 2.
            if (PropConstcnlssRef.Data[k] > 0) {
              xmlElectricalNet.SetAttributeValue("constraint_class", PropConstclssName.Strings[PropConstcnlssRef.Data[k]-1]);
            }
            // Children go in this order: constraints, physical nets, then pin pairs.
            ConstraintToXml(xmlElectricalNet, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesElectricalNet);
            PhysicalNetsToXml(xmlElectricalNet, PropPhyNetList.Data[k]);
            PinPairsToXml(xmlElectricalNet, PropPinPairList.Data[k]);
          }
        }
      }
      /// <summary>
      /// Writes the physical nets of one electrical net. data is a delta-encoded list of positions
      /// into the physical net properties, and positions outside the PhysicalNetName range are
      /// skipped. Each PhyNet carries its name, numeric type, net class, constraints and referenced
      /// pins.
      /// </summary>
      private void PhysicalNetsToXml(XElement node, TNumberArray data)
      {
        TMDx_BaseProperty PropNetClassName = DataBase.Configs.Catalog.PropByName["NetClassNam"];
        TMDx_BaseProperty PropPhyNetName = DataBase.Configs.Catalog.PropByName["PhysicalNetName"];
        TMDx_IntegerProperty PropPhyNetType = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["PhysicalNetType"];
        TMDx_IntegerProperty PropNetClassRef = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["PhysicalNet2NetClass"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["PhysicalNetConst"];
        TMDx_ArrayListProperty PropRefPinList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["PhysicalNetRefPin"];
        if (data == null || PropPhyNetName == null || PropPhyNetType == null || PropNetClassRef == null
             || PropConstraintList == null || PropRefPinList == null) {
          return;
        }
        XElement xmlPhyNets = new XElement("PhyNets");
        node.Add(xmlPhyNets);
        XElement xmlPhyNet;
        int wk = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0) {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          if (wk >= 0 && wk <= PropPhyNetName.StringsCount - 1) {
            xmlPhyNet = new XElement("PhyNet");
            xmlPhyNets.Add(xmlPhyNet);
            xmlPhyNet.SetAttributeValue("name", PropPhyNetName.Strings[wk]);
            xmlPhyNet.SetAttributeValue("type", PropPhyNetType.Data[wk].ToString());
            // PhysicalNet2NetClass is 1-based: value 1 selects NetClassNam entry 0.
            xmlPhyNet.SetAttributeValue("net_class", PropNetClassName.Strings[PropNetClassRef.Data[wk]-1]);
            ConstraintToXml(xmlPhyNet, PropConstraintList.Data[wk], TMDx_CesObjType.TMDx_CesObjType_CesPhysicalNet);
            PhyNetPinsToXml(xmlPhyNet, PropRefPinList.Data[wk]);
          }
        }
      }
      /// <summary>
      /// Lists the CES pins referenced by a physical net. No upper bound is checked here; a number
      /// past the pin count makes GetPinName return an empty string.
      /// </summary>
      private void PhyNetPinsToXml(XElement node, TNumberArray data)
      {
        if (data == null) {
          return;
        }
        XElement xmlPins = new XElement("Pins");
        node.Add(xmlPins);
        XElement xmlPin;
        int wk = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0) {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          if (wk >= 0) {
            xmlPin = new XElement("PinRef");
            xmlPins.Add(xmlPin);
            // Decoded position p becomes pin number p+1 because GetPinName takes 1-based numbers;
            // the same text is written to both id and name.
            xmlPin.SetAttributeValue("id", GetPinName(wk +1));
            xmlPin.SetAttributeValue("name", GetPinName(wk +1));
          }
        }
      }
      /// <summary>
      /// Writes the pin pairs of an electrical net. Each decoded position j selects a PinPairPin
      /// entry, which is a two-value array of 1-based CES pin numbers, and the same j selects the
      /// pair's constraint list in PinPairConst. Entries whose pin array is null are skipped.
      /// </summary>
      private void PinPairsToXml(XElement node, TNumberArray data)
      {
        TMDx_PairIntListProperty PropPinPair  = (TMDx_PairIntListProperty)DataBase.Configs.Catalog.PropByName["PinPairPin"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["PinPairConst"];
        if (data == null || PropPinPair == null || PropConstraintList == null) {
          return;
        }
        XElement xmlPairs = new XElement("PinPairs");
        node.Add(xmlPairs);
        XElement xmlPair;
        int j = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0) {
            j = j + data.Data[k] + 1;
          }
          else {
            j++;
          }
          if (j >= 0 && PropPinPair.Data[j] != null) {
            TNumberArray pinIndexes = PropPinPair.Data[j];
            xmlPair = new XElement("PinPair");
            xmlPairs.Add(xmlPair);
            // The pair name is both display pin names joined by a comma, and each pin is repeated
            // below as its own PinRef child.
            xmlPair.SetAttributeValue("name", GetPinName(pinIndexes.Data[0]) +"," + GetPinName(pinIndexes.Data[1]));
            ConstraintToXml(xmlPair, PropConstraintList.Data[j], TMDx_CesObjType.TMDx_CesObjType_CesPinPair);
            XElement xmlPin = new XElement("PinRef");
            xmlPair.Add(xmlPin);
            xmlPin.SetAttributeValue("name", GetPinName(pinIndexes.Data[0]));
            xmlPin = new XElement("PinRef");
            xmlPair.Add(xmlPin);
            xmlPin.SetAttributeValue("name", GetPinName(pinIndexes.Data[1]));
          }
        }
      }
      /// <summary>
      /// Emits each named part with its constraints, part pins and components, in that order.
      /// </summary>
      private void PartsToXml(XElement node)
      {
        TMDx_BaseProperty PropPartName = DataBase.Configs.Catalog.PropByName["PartNam"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["PartConst"];
        TMDx_ArrayListProperty PropPartPinList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["PartPartPin"];
        if (PropPartName == null || PropConstraintList == null || PropPartPinList == null) {
          return;
        }
        XElement xmlParts = new XElement("Parts");
        node.Add(xmlParts);
        XElement xmlPart;
        int sz = PropPartName.StringsCount;
        for (int k = 0; k < sz; k++) {
          if (!string.IsNullOrEmpty(PropPartName.Strings[k])) {
            xmlPart = new XElement("Part");
            xmlParts.Add(xmlPart);
            xmlPart.SetAttributeValue("name", PropPartName.Strings[k]);
            ConstraintToXml(xmlPart, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesPart);
            PartPinsToXml(xmlPart, PropPartPinList.Data[k]);
            // ComponentPart stores 1-based part numbers, so position k is passed as k+1.
            PartComponentsToXml(xmlPart, k +1);
          }
        }
      }
      /// <summary>
      /// Decoded positions index the parallel PartPinNam, PartPinType and PartPinConst properties;
      /// a position beyond the name count is skipped.
      /// </summary>
      private void PartPinsToXml(XElement node, TNumberArray data)
      {
        TMDx_BaseProperty PropPartPinName = DataBase.Configs.Catalog.PropByName["PartPinNam"];
        TMDx_IntegerProperty PropPartPinType = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["PartPinType"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["PartPinConst"];
        if (data == null || PropPartPinName == null || PropPartPinType == null || PropConstraintList == null) {
          return;
        }
        XElement xmlPartPins = new XElement("PartPins");
        node.Add(xmlPartPins);
        XElement xmlPartPin;
        int wk = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0) {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          if (wk >= 0 && wk <= PropPartPinName.StringsCount - 1) {
            xmlPartPin = new XElement("PartPin");
            xmlPartPins.Add(xmlPartPin);
            xmlPartPin.SetAttributeValue("name", PropPartPinName.Strings[wk]);
            xmlPartPin.SetAttributeValue("type", PropPartPinType.Data[wk].ToString());
            ConstraintToXml(xmlPartPin, PropConstraintList.Data[wk], TMDx_CesObjType.TMDx_CesObjType_CesPartPin );
          }
        }
      }
      /// <summary>
      /// Scans every component and keeps those whose ComponentPart equals partIdx, a 1-based part
      /// number, so each part call repeats the full scan. Components with an empty name are skipped
      /// even when their part matches.
      /// </summary>
      private void PartComponentsToXml(XElement node, int partIdx)
      {
        TMDx_BaseProperty PropComponentName = DataBase.Configs.Catalog.PropByName["ComponentName"];
        TMDx_IntegerProperty PropComponentPart = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["ComponentPart"];
        TMDx_ArrayListProperty PropComponentPin = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ComponentPin"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ComponentConst"];
        if (PropComponentName == null || PropComponentPart == null || PropComponentPin == null || PropConstraintList == null) {
          return;
        }
        XElement xmlComponents = new XElement("Components");
        node.Add(xmlComponents);
        XElement xmlComponent;
        int sz = PropComponentName.StringsCount;
        for (int k = 0; k < sz; k++) {
          if (!string.IsNullOrEmpty(PropComponentName.Strings[k]) && partIdx == PropComponentPart.Data[k]) {
           xmlComponent = new XElement("Component");
           xmlComponents.Add(xmlComponent);
           xmlComponent.SetAttributeValue("name", PropComponentName.Strings[k]);
           ConstraintToXml(xmlComponent, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesComp);
           ComponentPinsToXml(xmlComponent, PropComponentPin.Data[k]);
          }
        }
      }
      /// <summary>
      /// Writes a component's CES pins. The decoded position is range-checked against the
      /// CesPinConst count and then also indexes CesPinNam and CesPinType.
      /// </summary>
      private void ComponentPinsToXml(XElement node, TNumberArray data)
      { 
        TMDx_BaseProperty PropCesPinName = DataBase.Configs.Catalog.PropByName["CesPinNam"];
        TMDx_BaseProperty PropPartPinName;
        TMDx_IntegerProperty PropPartPinRef = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["CesPinPartPinRef"];
        TMDx_IntegerProperty PropCesPinType = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["CesPinType"];
        PropPartPinName = DataBase.Configs.Catalog.PropByName["PartPinNam"];
        TMDx_ArrayListProperty PropConstraintList= (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["CesPinConst"];
        if (data == null || PropCesPinName == null || PropPartPinRef == null || PropCesPinType == null
             || PropPartPinName == null || PropConstraintList == null) {
          return;
        }
        XElement xmlPins = new XElement("Pins");
        node.Add(xmlPins);
        XElement xmlPin;
        int wk = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0) {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          if (wk >= 0 && wk <= PropConstraintList.Count -1) {
            xmlPin = new XElement("Pin");
            xmlPins.Add(xmlPin);
            // id is the full display name from GetPinName using the 1-based number, while ces_name
            // below is the raw stored name, which GetPinName would replace when it is "?" or
            // empty.
            xmlPin.SetAttributeValue("id", GetPinName(wk + 1));
            xmlPin.SetAttributeValue("ces_name", PropCesPinName.Strings[wk]);
            xmlPin.SetAttributeValue("ces_type", PropCesPinType.Data[wk].ToString());
            ConstraintToXml(xmlPin, PropConstraintList.Data[wk], TMDx_CesObjType.TMDx_CesObjType_CesPin );
          }
        }
      }
      /// <summary>
      /// Builds the Design element: first the design-level constraints from entry 0 of DesignConst,
      /// then the design-wide collections in a fixed order. Each collection method returns without
      /// output when its properties are missing, so an absent collection only leaves its element
      /// out.
      /// </summary>
      private void DesignsToXml(XElement node)
      {
        XElement xmlDesign = new XElement("Design");
        node.Add(xmlDesign);
        TMDx_ArrayListProperty PropConstraintList = DataBase.Configs.Catalog.PropByName["DesignConst"] as TMDx_ArrayListProperty;
        ConstraintToXml(xmlDesign, PropConstraintList.Data[0], TMDx_CesObjType.TMDx_CesObjType_CesDesign);

        LayersToXml(xmlDesign);
        NetClassesToXml(xmlDesign);
        DiffNetsToXml(xmlDesign);
        ClearRulesToXml(xmlDesign);
        ConstraintClassesToXml(xmlDesign);
        ViasToXml(xmlDesign);
        ViaSpansToXml(xmlDesign);
        GenClearToXml(xmlDesign);
        PartTechsToXml(xmlDesign);
        C2CClearRulesToXml(xmlDesign);
        ParRuleDefsToXml(xmlDesign);
        SchemesToXml(xmlDesign);
      }
      /// <summary>
      /// Each named layer gets its name, type, layer number and constraints, and unnamed entries
      /// are skipped. LayerNbr and LayerType run parallel to LayerNam.
      /// </summary>
      private void LayersToXml (XElement node)
      {
        TMDx_BaseProperty PropLayerName = DataBase.Configs.Catalog.PropByName["LayerNam"];
        TMDx_IntegerProperty PropLayerNumber = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["LayerNbr"];
        TMDx_IntegerProperty PropLayerType = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["LayerType"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["LayerConst"];
        if (PropLayerName == null || PropLayerNumber == null || PropLayerType == null || PropConstraintList == null) {
          return;
        }
        XElement xmlLayers = new XElement("Layers");
        node.Add(xmlLayers);
        XElement xmlLayer;
        int sz = PropLayerName.StringsCount;
        for (int k = 0; k < sz; k++) {
          if (!string.IsNullOrEmpty(PropLayerName.Strings[k])) {
            xmlLayer = new XElement("Layer");
            xmlLayers.Add(xmlLayer);
            xmlLayer.SetAttributeValue("name", PropLayerName.Strings[k]);
            xmlLayer.SetAttributeValue("type", PropLayerType.Data[k].ToString());
            xmlLayer.SetAttributeValue("number", PropLayerNumber.Data[k].ToString());
            ConstraintToXml(xmlLayer, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesLayer);
          }
        }
      }
      /// <summary>
      /// Unlike layers, net classes are written for every entry, including entries with empty
      /// names.
      /// </summary>
      private void NetClassesToXml (XElement node)
      {
        TMDx_BaseProperty PropNetClassName = DataBase.Configs.Catalog.PropByName["NetClassNam"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["NetClassConst"];
        if (PropNetClassName == null || PropConstraintList == null) {
          return;
        }
        XElement xmlNetClasses = new XElement("NetClasses");  
        node.Add(xmlNetClasses);
        XElement xmlNetClass;
        int sz = PropNetClassName.StringsCount;
        for (int k = 0; k < sz; k++) {
          xmlNetClass = new XElement("NetClass");
          xmlNetClasses.Add(xmlNetClass);
          xmlNetClass.SetAttributeValue("name", PropNetClassName.Strings[k]);
          ConstraintToXml(xmlNetClass, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesNetClass);
        }
      }
      /// <summary>
      /// Reads DiffPairENet as consecutive pairs of 1-based electrical net numbers and writes each
      /// usable pair as DiffNet_n, where n counts across all pairs written. When both nets have the
      /// same number of named physical nets, those are paired by position, one DiffNet per
      /// position. Otherwise a single DiffNet pairs the two joined names. Constraint lists come
      /// from DiffPairConst at n-1, so they follow the output numbering, not the input pair index.
      /// </summary>
      private void DiffNetsToXml (XElement node)
      {
        TMDx_IntegerProperty PropDiffPairENet = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["DiffPairENet"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["DiffPairConst"];
        TMDx_ArrayListProperty PropPhyNetList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ElectriclaNetPhNet"];
        if (PropConstraintList == null || PropDiffPairENet == null || PropPhyNetList == null) {
          return;
        }
        XElement xmlDiffNets = new XElement("DiffNets");
        node.Add(xmlDiffNets);
        int sz = PropDiffPairENet.Count;
        // k walks DiffPairENet two values at a time, and idx is the running output number n.
        int k = 0;
        int idx = 0;
        int j = 0;
        while (k < sz) {
         try{
           int i1 =  PropDiffPairENet.Data[k];
           k++;
           int i2 =  PropDiffPairENet.Data[k];
           k++;
          // A zero on either side drops the pair without using up a number.
          if (i1 > 0 && i2 > 0) {
             // Example: if net 3 has physical nets A and B and net 4 has C and D, this writes
             // DiffNet_1 with A and C and DiffNet_2 with B and D, using DiffPairConst entries 0
             // and 1.
             List<string> electricalNets1 = GetElectricalNetNamesForPhysicalNet(PropPhyNetList.Data[i1-1]);
             List<string> electricalNets2 = GetElectricalNetNamesForPhysicalNet(PropPhyNetList.Data[i2-1]);
             if (electricalNets1.Count == electricalNets2.Count) {
               int cnt = electricalNets1.Count;
               for (j =0; j < cnt; j++) {
                 idx++;
                 XElement xmlDifpair = new XElement("DiffNet_"+idx.ToString());
                 xmlDiffNets.Add(xmlDifpair);
                 XElement xmlNet = new XElement("Net");
                 xmlDifpair.Add(xmlNet);
                 xmlNet.SetAttributeValue("name",electricalNets1[j]);
                 xmlNet = new XElement("Net");
                 xmlDifpair.Add(xmlNet);
                 xmlNet.SetAttributeValue("name",electricalNets2[j]);
                 ConstraintToXml(xmlDifpair, PropConstraintList.Data[idx-1], TMDx_CesObjType.TMDx_CesObjType_CesDiffPair );
               }    
             }
           else {
              string name1 = GenerateElectricalNetName(PropPhyNetList.Data[i1-1]);
              string name2 = GenerateElectricalNetName(PropPhyNetList.Data[i2-1]);
               if (!string.IsNullOrEmpty(name1) && ! string.IsNullOrEmpty(name2)) {
                  idx++;
                  XElement xmlDifpair = new XElement("DiffNet_"+idx.ToString());
                  xmlDiffNets.Add(xmlDifpair);
                  XElement xmlNet = new XElement("Net");
                  xmlDifpair.Add(xmlNet);
                  xmlNet.SetAttributeValue("name", name1);
                  xmlNet = new XElement("Net");
                  xmlDifpair.Add(xmlNet);
                  xmlNet.SetAttributeValue("name", name2);
                  ConstraintToXml(xmlDifpair, PropConstraintList.Data[idx-1], TMDx_CesObjType.TMDx_CesObjType_CesDiffPair );
               }
            }
         }   
         }
         catch {
            // Any exception while reading a pair is logged once and ends the whole scan; pairs
            // already written stay in the output.
            fLogSection?.AddLogMessage("Error read diff. net!");
            break;
         }  
        }
      }
      /// <summary>
      /// Writes only named clear rules. SchemeClearRulesToXml later names scheme rules by index
      /// into this same ClearRuleNam list.
      /// </summary>
      private void ClearRulesToXml (XElement node)
      {
        TMDx_BaseProperty PropClearRuleName = DataBase.Configs.Catalog.PropByName["ClearRuleNam"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ClearRuleConst"];
        if (PropClearRuleName == null || PropConstraintList == null) {
          return;
        }
        XElement xmlClearRules = new XElement("ClearRules");
        node.Add(xmlClearRules);
        XElement xmlClearRule;
        int sz = PropClearRuleName.StringsCount;
        for (int k = 0; k < sz; k++) {
          if (!string.IsNullOrEmpty(PropClearRuleName.Strings[k])) {
            xmlClearRule = new XElement("ClearRule");
            xmlClearRules.Add(xmlClearRule);
            xmlClearRule.SetAttributeValue("name", PropClearRuleName.Strings[k]);
            ConstraintToXml(xmlClearRule, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesClearRule);
          }
        }
      }
      /// <summary>
      /// Writes each named constraint class with its net class and its constraints.
      /// </summary>
      private void ConstraintClassesToXml (XElement node)
      {
        TMDx_BaseProperty PropConstraintClassName = DataBase.Configs.Catalog.PropByName["ConstraintClassNam"];
        TMDx_BaseProperty PropNetClassName = DataBase.Configs.Catalog.PropByName["NetClassNam"];
        TMDx_IntegerProperty PropNetClassRef = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["ConstraintClass2NetClass"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ConstraintClassConst"];
        if (PropConstraintClassName == null || PropNetClassName == null || PropNetClassRef == null || PropConstraintList == null) {
          return;
        }
        XElement xmlConstraintClasses = new XElement("ConstraintClasses");
        node.Add(xmlConstraintClasses);
        XElement xmlConstraintClass;
        int sz = PropConstraintClassName.StringsCount;
        for (int k = 0; k < sz; k++) {
          if (!string.IsNullOrEmpty(PropConstraintClassName.Strings[k])) {
            xmlConstraintClass = new XElement("ConstraintClass");
            xmlConstraintClasses.Add(xmlConstraintClass);
            xmlConstraintClass.SetAttributeValue("name", PropConstraintClassName.Strings[k]);
            // The net class reference is 1-based and is written as PCLASS only when it lies
            // between 1 and the net class count.
            if (PropNetClassRef.Data[k] >0 && PropNetClassRef.Data[k] <= PropNetClassName.StringsCount) {
              xmlConstraintClass.SetAttributeValue("PCLASS", PropNetClassName.Strings[PropNetClassRef.Data[k]-1]);
            }
          ConstraintToXml(xmlConstraintClass, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesConstraintClass);   
          }
        }
      }
      /// <summary>
      /// Every via entry is written with its constraints, named or not; ViaSpanViasToXml reads the
      /// same ViaNam list by position.
      /// </summary>
      private void ViasToXml (XElement node)
      {
        TMDx_BaseProperty PropViaName = DataBase.Configs.Catalog.PropByName["ViaNam"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ViaConst"];
        if (PropViaName == null || PropConstraintList == null) {
          return;
        }
        XElement xmlVias = new XElement("Vias");
        node.Add(xmlVias);
        XElement xmlVia;
        int sz = PropViaName.StringsCount;
        for (int k = 0; k < sz; k++) {
          xmlVia = new XElement("Via");
          xmlVias.Add(xmlVia);
          xmlVia.SetAttributeValue("name", PropViaName.Strings[k]);
          ConstraintToXml(xmlVia, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesVia);
        }
      }
      /// <summary>
      /// Each via span gets its constraints, then a Vias list of allowed vias decoded from
      /// ViaSpanAllowed.
      /// </summary>
      private void ViaSpansToXml (XElement node)
      {
        TMDx_BaseProperty PropViaSpanName = DataBase.Configs.Catalog.PropByName["ViaSpanNam"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ViaSpanConst"];
        TMDx_ArrayListProperty PropViaNameList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ViaSpanAllowed"];
        if (PropViaSpanName == null || PropConstraintList == null || PropViaNameList == null) {
          return;
        }
        XElement xmlViaSpans = new XElement("ViaSpans");
        node.Add(xmlViaSpans);
        XElement xmlViaSpan;
        int sz = PropViaSpanName.StringsCount;
        for (int k = 0; k < sz; k++) {
          xmlViaSpan = new XElement("ViaSpan");
          xmlViaSpans.Add(xmlViaSpan);
          xmlViaSpan.SetAttributeValue("name", PropViaSpanName.Strings[k]);
          ConstraintToXml(xmlViaSpan, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesViaSpan);
          ViaSpanViasToXml(xmlViaSpan, PropViaNameList.Data[k]);
        }
      }
      /// <summary>
      /// Decoded positions index ViaNam directly; only in-range positions produce a Via, and no
      /// constraints are written for these references.
      /// </summary>
      private void ViaSpanViasToXml (XElement node, TNumberArray data)
      { 
        TMDx_BaseProperty PropViaName = DataBase.Configs.Catalog.PropByName["ViaNam"];
        if (data == null || PropViaName == null) {
          return;
        }
        XElement xmlVias = new XElement("Vias");
        node.Add(xmlVias);
        XElement xmlVia;
        int wk = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0) {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          if (wk >= 0 && wk <= PropViaName.StringsCount - 1) {
            xmlVia = new XElement("Via");
            xmlVias.Add(xmlVia);
            xmlVia.SetAttributeValue("name", PropViaName.Strings[wk]);
          }
        }
      }
      /// <summary>
      /// General clearance is a single object, so only entry 0 of GenClearConst is read.
      /// </summary>
      private void GenClearToXml (XElement node)
      {
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["GenClearConst"];
        if (PropConstraintList == null) {
          return;
        }
        XElement xmlGenClear = new XElement("GenClear");
        node.Add(xmlGenClear);
        ConstraintToXml(xmlGenClear, PropConstraintList.Data[0], TMDx_CesObjType.TMDx_CesObjType_CesGenClear);
      }
      /// <summary>
      /// Every part technology entry is written with its constraints, including entries with empty
      /// names.
      /// </summary>
      private void PartTechsToXml (XElement node)
      {
        TMDx_BaseProperty PropPartTechName = DataBase.Configs.Catalog.PropByName["PartTechNam"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["PartTechConst"];
        if (PropPartTechName == null || PropConstraintList == null) {
          return;
        }
        XElement xmlPartTechs = new XElement("PartTechs");
        node.Add(xmlPartTechs);
        XElement xmlPartTech;
        int sz = PropPartTechName.StringsCount;
        for (int k = 0; k < sz; k++) {
          xmlPartTech = new XElement("PartTech");
          xmlPartTechs.Add(xmlPartTech);
          xmlPartTech.SetAttributeValue("name", PropPartTechName.Strings[k]);
          ConstraintToXml(xmlPartTech, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesPartTech);
        }
      }
      /// <summary>
      /// C2C clearance rules are identified by their 0-based position k rather than a name; entries
      /// with an empty UID or a null constraint list are skipped.
      /// </summary>
      private void C2CClearRulesToXml (XElement node)
      {
        TMDx_BaseProperty PropC2CClearName = DataBase.Configs.Catalog.PropByName["C2CClearUID"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["C2CClearConst"];
        if (PropC2CClearName == null || PropConstraintList == null) {
          return;
        }
        XElement xmlC2CRules = new XElement("C2CClearRules");
        node.Add(xmlC2CRules);
        XElement xmlC2CRule;
        int sz = PropC2CClearName.StringsCount;
        for (int k = 0; k < sz; k++) {
          if (!string.IsNullOrEmpty(PropC2CClearName.Strings[k]) && PropConstraintList.Data[k] != null) {
            xmlC2CRule = new XElement("C2CClearRule");
            xmlC2CRules.Add(xmlC2CRule);
            xmlC2CRule.SetAttributeValue("id", k.ToString());
            ConstraintToXml(xmlC2CRule, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesC2CClearRule);
          }
        }
      }
      /// <summary>
      /// Each definition element is also named ParRuleDefs, nested inside the wrapper of the same
      /// name, and it receives its sections directly as children.
      /// </summary>
      private void ParRuleDefsToXml (XElement node)
      {
        TMDx_BaseProperty PropParRuleDefName = DataBase.Configs.Catalog.PropByName["ParRuleDefNam"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ParRuleDefConst"];
        TMDx_ArrayListProperty PropParRuleSectionList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ParRuleDefSection"];
        if (PropParRuleDefName == null || PropConstraintList == null || PropParRuleSectionList == null) {
          return;
        }
        XElement xmlParRuleDefs = new XElement("ParRuleDefs");
        node.Add(xmlParRuleDefs);
        XElement xmlParRuleDef;
        int sz = PropParRuleDefName.StringsCount;
        for (int k = 0; k < sz; k++) {
          xmlParRuleDef = new XElement("ParRuleDefs");
          xmlParRuleDefs.Add(xmlParRuleDef);
          xmlParRuleDef.SetAttributeValue("name", PropParRuleDefName.Strings[k]);
          ConstraintToXml(xmlParRuleDef, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesParRuleDef);
          ParRuleSectionToXml(xmlParRuleDef, PropParRuleSectionList.Data[k]);
        }
      }
      /// <summary>
      /// Sections go straight under node without a wrapper element. The decoded position is checked
      /// against the section constraint count and then also indexes ParRuleSectionNam.
      /// </summary>
      private void ParRuleSectionToXml (XElement node, TNumberArray data)
      {
        TMDx_BaseProperty PropParRuleSectionName = DataBase.Configs.Catalog.PropByName["ParRuleSectionNam"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ParRuleSectionConst"];
        if (data == null || PropParRuleSectionName == null || PropConstraintList  == null) {
          return;
        }
        XElement xmlParRuleSection;
        int j = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0) {
            j = j + data.Data[k] + 1;
          }
          else {
            j++;
          }
          if (j >= 0 && j <= PropConstraintList.Count -1) {
            xmlParRuleSection = new XElement("ParRuleSection");
            node.Add(xmlParRuleSection);
            xmlParRuleSection.SetAttributeValue("name", PropParRuleSectionName.Strings[j]);
            ConstraintToXml(xmlParRuleSection, PropConstraintList.Data[j], TMDx_CesObjType.TMDx_CesObjType_CesParRuleSection);
          }
        }
      }
      /// <summary>
      /// Each scheme gets its name, type and constraints, then net class rules and clear rules. The
      /// scheme's 0-based position k is passed on as schemeId, which GetParentRuleIdx compares with
      /// positions inside the mapping lists.
      /// </summary>
      private void SchemesToXml (XElement node)
      {
        TMDx_BaseProperty PropSchemeName  = DataBase.Configs.Catalog.PropByName["SchemeNam"];
        TMDx_IntegerProperty PropSchemeType  = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["SchemeType"];
        TMDx_ArrayListProperty PropConstraintList =  (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["SchemeConst"];
        TMDx_ArrayListProperty PropSchemeClearRule =  (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["SchemeClearRule"];
        TMDx_ArrayListProperty PropSchemeNetClass =  (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["SchemeNetClass"];
        if (PropSchemeName == null || PropSchemeType == null || PropConstraintList == null
             || PropSchemeClearRule == null || PropSchemeNetClass == null) {
          return;
        }
        XElement xmlSchemes = new XElement("Schemes");
        node.Add(xmlSchemes);
        XElement xmlScheme;
        int sz = PropSchemeName.StringsCount;
        for (int k = 0; k < sz; k++) {
          xmlScheme = new XElement("Scheme");
          xmlSchemes.Add(xmlScheme);
          xmlScheme.SetAttributeValue("name", PropSchemeName.Strings[k]);
          xmlScheme.SetAttributeValue("type", PropSchemeType.Strings[k]);
          ConstraintToXml(xmlScheme, PropConstraintList.Data[k], TMDx_CesObjType.TMDx_CesObjType_CesScheme);
          SchemeNetClassToXml(xmlScheme, PropSchemeNetClass.Data[k], k);
          SchemeClearRulesToXml(xmlScheme, PropSchemeClearRule.Data[k], k);
        }
      }
      /// <summary>
      /// Writes the clear rules of one scheme. Each decoded position wk is a scheme clear rule;
      /// GetParentRuleIdx finds the clear rule whose mapping holds wk at this scheme's position,
      /// and that 0-based index supplies the name. Positions with no match, or a match outside
      /// ClearRuleNam, are skipped. The same wk selects the rule's constraints and its per-layer
      /// clear rules.
      /// </summary>
      private void SchemeClearRulesToXml (XElement node, TNumberArray data, int schemeId)
      {
        TMDx_BaseProperty PropClearRuleName = DataBase.Configs.Catalog.PropByName["ClearRuleNam"];
        TMDx_ArrayListProperty PropSchemeClearRuleConstraints = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["SchemaClearRuleConst"];
        TMDx_ArrayListProperty PropSchemeClearRule2LayerClearRule = (TMDx_ArrayListProperty) DataBase.Configs.Catalog.PropByName["SchemaClearRuleLayerClearRule"];
        TMDx_ArrayListProperty PropClearRuleToSchemeClearRuleMapping  = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ClearRuleToSchemaClearRuleMapping"];
        if (data == null || PropClearRuleName == null || PropSchemeClearRuleConstraints == null
             || PropSchemeClearRule2LayerClearRule == null || PropClearRuleToSchemeClearRuleMapping == null) {
          return;
        }
        XElement xmlSchemeClearRules = new XElement("SchemeClearRules");
        node.Add(xmlSchemeClearRules);
        XElement xmlSchemeClearRule;
        int wk = -2;
        int sz = data.FCount;
        int ruleidx;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0)  {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          if (wk >= 0 && wk <= PropSchemeClearRuleConstraints.Count -1) {
            ruleidx = GetParentRuleIdx(PropClearRuleToSchemeClearRuleMapping, wk, schemeId);
            if (ruleidx >= 0 && ruleidx <= PropClearRuleName.StringsCount -1) {
              xmlSchemeClearRule = new XElement("SchemeClearRule");
              xmlSchemeClearRules.Add(xmlSchemeClearRule);
              xmlSchemeClearRule.SetAttributeValue("name", PropClearRuleName.Strings[ruleidx]);
              ConstraintToXml(xmlSchemeClearRule, PropSchemeClearRuleConstraints.Data[wk], TMDx_CesObjType.TMDx_CesObjType_CesSchemeClearRule);
              LayerClearRulesToXml(xmlSchemeClearRule, PropSchemeClearRule2LayerClearRule.Data[wk]);
            }
          }
        }
      }
      /// <summary>
      /// Writes the per-layer entries of a scheme clear rule. LayerClearRuleID holds a 1-based
      /// layer reference into LayerNbr and LayerNam; value 2 gives number LayerNbr[1] and layername
      /// LayerNam[1].
      /// </summary>
      private void LayerClearRulesToXml (XElement node, TNumberArray data)
      { 
        TMDx_IntegerProperty PropLayerNumber = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["LayerNbr"];
        TMDx_IntegerProperty PropLayerClearRule = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["LayerClearRuleID"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["LayerClearRuleConst"];
        TMDx_BaseProperty PropLayerName = DataBase.Configs.Catalog.PropByName["LayerNam"];
        if (data == null || PropLayerClearRule == null || PropConstraintList == null || PropLayerNumber == null
             || PropLayerName == null) {
          return;
        }
        XElement xmlLayerClearRules = new XElement("LayerClearRules");
        node.Add(xmlLayerClearRules);
        XElement xmlLayerClearRule;
        int wk = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0) {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          if (wk >= 0 && wk <= PropConstraintList.Count -1) {
            // A reference above the LayerNbr count logs an error and writes nothing for that
            // entry; layername is checked separately against the LayerNam count.
            if (PropLayerNumber.Count >= PropLayerClearRule.Data[wk] ) {
              xmlLayerClearRule = new XElement("LayerClearRule");
              xmlLayerClearRules.Add(xmlLayerClearRule);
              xmlLayerClearRule.SetAttributeValue("number", PropLayerNumber.Data[PropLayerClearRule.Data[wk]-1].ToString());
              if (PropLayerName.StringsCount >= PropLayerClearRule.Data[wk]) {
                xmlLayerClearRule.SetAttributeValue("layername", PropLayerName.Strings[PropLayerClearRule.Data[wk]-1]);
              }
              ConstraintToXml(xmlLayerClearRule, PropConstraintList.Data[wk], TMDx_CesObjType.TMDx_CesObjType_CesLayerClearRule);
            }
            else {
              fLogSection?.AddLogMessage("Error read LayerClearRule");
            }
          }
        }
      }
      /// <summary>
      /// Same scheme-mapping pattern as SchemeClearRulesToXml, but for net class rules: the
      /// matching net class index supplies the name, and each rule gets its constraints, then via
      /// assignments, then per-layer rules.
      /// </summary>
      private void SchemeNetClassToXml (XElement node, TNumberArray data, int schemeId)
      {
        if (data == null) {
          return;
        }
        TMDx_BaseProperty PropNetClassName = DataBase.Configs.Catalog.PropByName["NetClassNam"];
        TMDx_ArrayListProperty PropSchemeNetClassRuleConstraints = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["SchemeNetClassRuleConst"];
        TMDx_ArrayListProperty PropSchemeNetClassRule2LayerRules = (TMDx_ArrayListProperty) DataBase.Configs.Catalog.PropByName["SchemeNetClassRuleLayerRule"];
        TMDx_ArrayListProperty PropSchemeNetClassRule2ViaAssign  = (TMDx_ArrayListProperty) DataBase.Configs.Catalog.PropByName["SchemeNetClassRuleViaAssign"];
        TMDx_ArrayListProperty PropNetClassToSchemeNetClassRuleMapping  = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["NetClassToSchemeNetClassRuleMapping"];
        if (data == null || PropNetClassName == null || PropSchemeNetClassRuleConstraints == null
             || PropSchemeNetClassRule2LayerRules == null || PropSchemeNetClassRule2ViaAssign == null|| PropNetClassToSchemeNetClassRuleMapping == null) {
          return;
        }
        XElement xmlSchmeNetClassRules = new XElement("SchemeNetClassRules");
        node.Add(xmlSchmeNetClassRules);
        XElement xmlSchemeNetclassRule;
        int wk = -2;
        int sz = data.FCount;
        int classruleidx;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0)  {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          if (wk >= 0 && wk <= PropSchemeNetClassRuleConstraints.Count -1) {
            classruleidx = GetParentRuleIdx(PropNetClassToSchemeNetClassRuleMapping, wk, schemeId);
            if (classruleidx >= 0 && classruleidx <= PropNetClassName.StringsCount-1) {
              xmlSchemeNetclassRule = new XElement("SchemeNetClassRule");
              xmlSchmeNetClassRules.Add(xmlSchemeNetclassRule);
              xmlSchemeNetclassRule.SetAttributeValue("name", PropNetClassName.Strings[classruleidx]);
              ConstraintToXml(xmlSchemeNetclassRule, PropSchemeNetClassRuleConstraints.Data[wk], TMDx_CesObjType.TMDx_CesObjType_CesSchemeNetClassRule);
              SchemeNetClassRuleViaAssignToXml(xmlSchemeNetclassRule, PropSchemeNetClassRule2ViaAssign.Data[wk]);
              SchemeNetClassLayerRulesToXml(xmlSchemeNetclassRule, PropSchemeNetClassRule2LayerRules.Data[wk]);
            }
          }
        }
      }
      /// <summary>
      /// Same layout as LayerClearRulesToXml, reading LayerRuleId and LayerRuleConst. An
      /// out-of-range layer reference logs the same message text as in the clear rule case.
      /// </summary>
      private void SchemeNetClassLayerRulesToXml (XElement node, TNumberArray data)
      {
        TMDx_IntegerProperty PropLayerNumber = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["LayerNbr"];
        TMDx_BaseProperty PropLayerName = DataBase.Configs.Catalog.PropByName["LayerNam"];
        TMDx_IntegerProperty PropLayerRule = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["LayerRuleId"];
        TMDx_ArrayListProperty PropConstraintList = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["LayerRuleConst"];
        if (data == null || PropLayerRule == null || PropConstraintList == null || PropLayerNumber == null
             || PropLayerName == null) {
          return;
        }
        XElement xmlLayerRules = new XElement("LayerRules");
        node.Add(xmlLayerRules);
        XElement xmlLayerRule;
        int wk = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0)  {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          if (wk >= 0 && wk <= PropConstraintList.Count -1) {
            if (PropLayerNumber.Count >= PropLayerRule.Data[wk]) {
              xmlLayerRule = new XElement("LayerRule");
              xmlLayerRules.Add(xmlLayerRule);
              xmlLayerRule.SetAttributeValue("number", PropLayerNumber.Data[PropLayerRule.Data[wk]-1].ToString());
              if (PropLayerName.StringsCount >= PropLayerRule.Data[wk]) {
                xmlLayerRule.SetAttributeValue("layername", PropLayerName.Strings[PropLayerRule.Data[wk]-1]);
              }
              ConstraintToXml(xmlLayerRule, PropConstraintList.Data[wk], TMDx_CesObjType.TMDx_CesObjType_CesLayerRule);
            }
            else {
              fLogSection?.AddLogMessage("Error read LayerClearRule");
            }
          }
        }
      }
      /// <summary>
      /// Each decoded via assignment is bounded by the ViaAssignConst count and named after the via
      /// span it points to.
      /// </summary>
      private void SchemeNetClassRuleViaAssignToXml (XElement node, TNumberArray data)
      {
        TMDx_BaseProperty PropSchemeVisSpanName = DataBase.Configs.Catalog.PropByName["ViaSpanNam"];
        TMDx_IntegerProperty PropViaSpanRef = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["ViaAssign2ViaSpan"];
        TMDx_ArrayListProperty PropViaAssignConstraint = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ViaAssignConst"];
        TMDx_IntegerProperty PropViaAssignViaSpanRef = (TMDx_IntegerProperty)DataBase.Configs.Catalog.PropByName["ViaAssign2ViaSpan"];
        if (data == null || PropViaSpanRef == null || PropViaAssignConstraint == null
             || PropViaAssignViaSpanRef == null) {
          return;
        }
        XElement xmlViaAssigns = new XElement("ViaAssigns");
        node.Add(xmlViaAssigns);
        XElement xmlViaAssign;
        int wk = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0)  {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          if (wk >= 0 && wk <= PropViaAssignConstraint.Count -1) {
            xmlViaAssign = new XElement("ViaAssign");
            xmlViaAssigns.Add(xmlViaAssign);
            // ViaAssign2ViaSpan is 1-based: value 1 names the assignment after ViaSpanNam entry 0.
            xmlViaAssign.SetAttributeValue("name", PropSchemeVisSpanName.Strings[PropViaSpanRef.Data[wk] -1]);
            ConstraintToXml(xmlViaAssign, PropViaAssignConstraint.Data[wk], TMDx_CesObjType.TMDx_CesObjType_CesViaAssign);
          }
        }
      }
      /// <summary>
      /// Fills fCesPinToComponentMap from ComponentPin, whose entry i is the delta-encoded pin list
      /// of component i. Each decoded pin position p is stored as key p+1 with value i+1, so both
      /// sides are 1-based. Example: component 0 with list [1, 0] maps pins 1 and 2 to component 1.
      /// Dictionary.Add throws if a pin is listed under two components or is already in the map, so
      /// the map must start empty.
      /// </summary>
      private void BuildMaps()
      {
        TMDx_ArrayListProperty PropComponentPin = (TMDx_ArrayListProperty)DataBase.Configs.Catalog.PropByName["ComponentPin"];
        TNumberArray data;
        int i, idx;
        int sz = PropComponentPin.Count;
        for (i = 0; i < sz; i++) {
          data = PropComponentPin.Data[i];
          if (data != null)  {
            idx = -2;
            int size = data.FCount;
            {
              for ( int k =0; k < size; k++)
               {
              if (data.Data[k] != 0) {
                idx = idx + data.Data[k] + 1;
              }
              else {
                idx++;
              }
              fCesPinToComponentMap.Add(idx +1, i+1);
            }
           }
          }
        }
      }
      /// <summary>
      /// Builds a display name for a 1-based CES pin number. It starts with the owning component's
      /// name and a dash when the map has an entry, then adds the CES pin name, or the referenced
      /// part pin name when the CES name is "?" or empty. Numbers above the CES pin count give an
      /// empty string. Example: pin 5 in component 2 named U1, with CES name "?" and part pin
      /// reference 3, gives "U1-" followed by PartPinNam entry 2.
      /// </summary>
      private string GetPinName(int idx)
      {
        TMDx_BaseProperty PropComponentName  = DataBase.Configs.Catalog.PropByName["ComponentName"];
        TMDx_BaseProperty PropCESPinName  = DataBase.Configs.Catalog.PropByName["CesPinNam"];
        TMDx_IntegerProperty PropCESPinPartPinRef  = (TMDx_IntegerProperty) DataBase.Configs.Catalog.PropByName["CesPinPartPinRef"];
        TMDx_BaseProperty PropPartPinName  = DataBase.Configs.Catalog.PropByName["PartPinNam"];
        int compidx;
        string result = "";
        if (PropCESPinName == null || idx > PropCESPinName.StringsCount) {
          return result;
        }
        if (fCesPinToComponentMap.TryGetValue(idx, out compidx) && PropComponentName != null) {
         if (compidx <= PropComponentName.StringsCount) {
          result = PropComponentName.Strings[compidx -1] + "-";
          }
        }
        if (!string.Equals(PropCESPinName.Strings[idx-1], "?") && !string.IsNullOrEmpty(PropCESPinName.Strings[idx-1])) {
          result += PropCESPinName.Strings[idx-1];
        }
        else if (PropCESPinPartPinRef.Data[idx-1] <= PropPartPinName.StringsCount) {
          result += PropPartPinName.Strings[PropCESPinPartPinRef.Data[idx-1]-1];
        }
        return result;
      }
      /// <summary>
      /// Joins the names of the decoded physical nets with dashes. Example: physical net names A, B
      /// and C with data [1, 1] decode to positions 0 and 2, giving "A-C".
      /// </summary>
      private string GenerateElectricalNetName(TNumberArray data)
      {
        int wk;
        TMDx_BaseProperty PropPhyNetName = DataBase.Configs.Catalog.PropByName["PhysicalNetName"];
        string result = "";
        wk = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0) {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          // Out-of-range positions are ignored and add neither a name nor a dash.
          if (wk >= 0 && wk <= PropPhyNetName.StringsCount - 1) {
            if (!string.IsNullOrEmpty(result)) {
              result += "-";
            }
            result += PropPhyNetName.Strings[wk];
          }
        }
        return result;
      }
      /// <summary>
      /// Uses the same decoding as GenerateElectricalNetName but returns the names as a list and
      /// leaves out empty ones; DiffNetsToXml compares the lengths of these lists for the two nets.
      /// </summary>
      private List<string> GetElectricalNetNamesForPhysicalNet(TNumberArray data)
      {
        int wk;
        TMDx_BaseProperty PropPhyNetName;
        List<string> result = new List<string>() ;
        PropPhyNetName = DataBase.Configs.Catalog.PropByName["PhysicalNetName"];
        wk = -2;
        int sz = data.FCount;
        for (int k = 0; k < sz; k++) {
          if (data.Data[k] != 0) {
            wk = wk + data.Data[k] + 1;
          }
          else {
            wk++;
          }
          if (wk >= 0 && wk <= PropPhyNetName.StringsCount - 1 && !string.IsNullOrEmpty(PropPhyNetName.Strings[wk])) {
              result.Add(PropPhyNetName.Strings[wk]);
          }
        }
        return result;
      }
      /// <summary>
      /// Treats row k of the mapping property as a delta-encoded list whose position j stands for
      /// scheme j. It returns the first k whose decoded value at position schemeId equals ruleId,
      /// or -1 when no row matches or data is null. Example: row 2 holding [1, 0, 3] decodes to 0,
      /// 1 and 5, so ruleId 5 with schemeId 2 returns 2.
      /// </summary>
      private int GetParentRuleIdx (TMDx_ArrayListProperty data, int ruleId, int schemeId)
      {
        int wk;
        int result = -1;
        TNumberArray temp;
        if (data == null) {
          return result;
        }
        int sz = data.Count;
        for (int k = 0; k < sz; k++) {
          // Stops scanning rows once a match is found; the inner break only leaves the current
          // row.
          if (result >= 0) {
            break;
          }
          temp = data.Data[k];
          if (temp != null) {
             wk = -2;
             for (int j = 0; j < temp.FCount; j++) {
               if (temp.Data[j] != 0)  {
                 wk = wk + temp.Data[j] + 1;
               }
               else {
                 wk++;
               }
               // Both the decoded value and the position must match, so the same rule number at
               // another scheme's position is ignored.
               if (wk == ruleId && j == schemeId) {
                 result = k;
                 break;
               }
             }
          }
        }
        return result;
      }
      #endregion
      #region constructors/destructors
      /// <summary>
      /// Only sets up the output folder, the empty pin map and the log list; the document is
      /// created later by Translate.
      /// </summary>
      public TCesTranslator(string outputPath)
      {
        fOutputPath = outputPath;
        fCesPinToComponentMap = new Dictionary<int, int>();
        fLog = new List<string>();
        fDoc = null;
      }
      /// <summary>
      /// Writes the collected messages to CesTranslator.Log in the output folder on every call,
      /// whatever the disposing flag; File.WriteAllLines overwrites an existing file.
      /// </summary>
      protected override void Dispose(bool disposing) {
        System.IO.File.WriteAllLines(System.IO.Path.Combine(fOutputPath,"CesTranslator.Log"),fLog);
      }
      #endregion
      #region public methods
      /// <summary>
      /// Builds the whole document. The catalog selector is chosen first: the sheet whose short
      /// name equals topBlockName, or, when none matches, the top ancestor of the last sheet. Then
      /// the pin map is built, and the sections are written in the order ConstDef, Connectivity,
      /// Design.
      /// </summary>
      public void Translate(string topBlockName, RT_Importer.ILogSection logSection)
      {
        // Returns the SUID of the matching sheet, or an empty string; with several matches the
        // last one wins because the loop does not stop early.
        string TopBlockUID(string topBlockName)
        {
            TMDx_Sheet sheet; 
            string result = "";
            int i, sz;
            sz = DataBase.SheetList.SheetCount; 
            for (i = 0; i < sz; i++) {
              sheet = DataBase.SheetList.Sheets[i];
              if (string.Equals(sheet.ShortName, topBlockName)) {
                result = sheet.SUID;
              }
            }
            return result;
        }
        // Follows ParentSheet links while the sheet is a block with a parent and returns the SUID
        // of the first sheet that is not.
        string FindSheetUID(TMDx_Sheet sheet)
        {
            string result;
            if (sheet.IsBlock && sheet.ParentSheet != null) {
              result = FindSheetUID(sheet.ParentSheet);
            }
            else {
              result = sheet.SUID;
            }
            return result;
        }
        fLogSection = logSection;
        string topBlockUid = TopBlockUID(topBlockName);
        if (!string.IsNullOrEmpty(topBlockUid)) {
          DataBase.Configs.Selector = topBlockUid;
        }
        else {
          // Fallback: start from the last sheet in the list and climb to its top sheet.
          DataBase.Configs.Selector = FindSheetUID(DataBase.SheetList.Sheets[DataBase.SheetList.SheetCount-1]);
        }
        // Must run before the section writers, since the pin names in Connectivity come from the
        // map it fills.
        BuildMaps();
        // Creates a new document each call, replacing any document built before.
        fDoc = new XDocument(new XDeclaration("1.0","UTF-8", null));
        XElement xmlRoot = new XElement("ConstraintData");
        fDoc.Add(xmlRoot);
        ConstrDefinitionToXml(xmlRoot);
        ConnectivityToXml(xmlRoot);
        DesignsToXml(xmlRoot);
    }
    /// <summary>
    /// Writes the built document as indented UTF-8 XML and does nothing before Translate has run.
    /// The using block disposes the writer, which flushes it to the file.
    /// </summary>
    public void SaveToFile(string fileName) 
    {
      if (fDoc != null) {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;
        settings.Encoding = System.Text.Encoding.UTF8;
        using (XmlWriter writer = XmlWriter.Create(fileName,settings))
        {
        fDoc.Save(writer);
        }
      }
    }
    #endregion
  }
}
}
