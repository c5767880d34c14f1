/*
 * Static helpers for the migrator. They hold a fixed table of parameter types with lookups by
 * GUID, name or type, case-insensitive text tests, and rules that sort parameter names into
 * component-type, supplier, link and simulation groups. Three properties read library-migrator
 * feature flags from the global product features, and one of them is cached after its first read.
 * ChooseComponentTypeFromServer reaches the EDesignData module through GetEDesignDataServer and
 * turns a browsed vault tag and its ancestors into a backslash path. Table lookups go through the
 * private linear scans at the end.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Rt_EDesignData;
using Rt_EDMS;
using LibraryMigrator.Contracts.Interfaces;

#endregion

namespace LibraryMigrator.Contracts {
  public static class Utils {
    #region Constants

    /// <summary>
    /// There are 29 entries. Order values run from 1 to 29 with no repeats and set the position in
    /// GetParameterTypeNameList; IsExtended entries are left out of that list unless asked for. The
    /// scans return the first match in array order, so a repeated Guid, Name or Type would hide the
    /// later entry.
    /// </summary>
    private static readonly ParameterTypeInfo[] parameterTypeInfoArray = new ParameterTypeInfo[] {
      new ParameterTypeInfo { Guid = "4884412E-AAD1-4E69-922A-23C1C75250B1", Type = "Text", Name = "Text", IsExtended = false, Order = 1 },
      new ParameterTypeInfo { Guid = "28379228-D94F-4F3B-8038-3FE85C36E292", Type = "Voltage", Name = "Volt (V)", IsExtended = false, Order = 28 },
      new ParameterTypeInfo { Guid = "BC2897DA-2143-4E76-8318-50A159276C56", Type = "Current", Name = "Ampere (A)", IsExtended = false, Order = 4 },
      new ParameterTypeInfo { Guid = "B90F0DAE-B695-41F5-BCB0-0DE5F75C9E50", Type = "Resistance", Name = "Ohm", IsExtended = false, Order = 18 },
      new ParameterTypeInfo { Guid = "082973D3-88CB-4C6D-8CC2-0F859D1DFF8C", Type = "Conductance", Name = "Siemens (S)", IsExtended = true, Order = 25 },
      new ParameterTypeInfo { Guid = "0629FA77-BB3E-4045-91F0-CC1164D3D0AA", Type = "Capacitance", Name = "Farad (F)", IsExtended = false, Order = 10 },
      new ParameterTypeInfo { Guid = "DDF49AC0-734C-4C3E-82A9-0D5109AF02FB", Type = "Inductance", Name = "Henry (H)", IsExtended = false, Order = 12 },
      new ParameterTypeInfo { Guid = "A40E567D-1324-4823-8379-FB7E896E18B9", Type = "Power", Name = "Watts (W)", IsExtended = false, Order = 29 },
      new ParameterTypeInfo { Guid = "F4CAEC49-EE33-46C9-AF4A-260721F7AA26", Type = "Frequency", Name = "Hertz (Hz)", IsExtended = false, Order = 13 },
      new ParameterTypeInfo { Guid = "AB1C0C5E-0234-4A88-9ADD-184638343C79", Type = "Temperature", Name = "Celsius (C)", IsExtended = false, Order = 8 },
      new ParameterTypeInfo { Guid = "5A9430B6-0CEE-4421-9B4D-C4D85138E548", Type = "Decibels", Name = "Decibel (dB)", IsExtended = false, Order = 9 },
      new ParameterTypeInfo { Guid = "935791AE-95D8-4D5E-B810-E9B66A56E5A5", Type = "Percent", Name = "Percent (%)", IsExtended = false, Order = 19 },
      new ParameterTypeInfo { Guid = "9325DA72-5B81-490C-A898-079D118D83F5", Type = "Length (mm)", Name = "Millimetre (mm)", IsExtended = true, Order = 17 },
      new ParameterTypeInfo { Guid = "B0C104C5-1A99-4DE5-A539-D5FC817D4B3E", Type = "Length", Name = "Metre (m)", IsExtended = false, Order = 16 },
      new ParameterTypeInfo { Guid = "53176ED9-426D-47B6-A321-17B6CBE8A274", Type = "Mass", Name = "Gram (g)", IsExtended = false, Order = 11 },
      new ParameterTypeInfo { Guid = "9235072D-7541-4D79-BF65-C15ECBB62700", Type = "Time", Name = "Second (s)", IsExtended = false, Order = 24 },
      new ParameterTypeInfo { Guid = "6F39635D-A8CC-4EC1-8A99-FE0D04D36509", Type = "Integer", Name = "Integer", IsExtended = true, Order = 2 },
      new ParameterTypeInfo { Guid = "BB238706-CDD9-489D-B251-43667875C65A", Type = "Decimal", Name = "Decimal", IsExtended = true, Order = 3 },
      new ParameterTypeInfo { Guid = "A81E6ECB-5286-4026-B94C-B50AE48C4473", Type = "Square", Name = "Area (mm²)", IsExtended = true, Order = 5 },
      new ParameterTypeInfo { Guid = "7EF76586-FEFD-4A64-965F-8BF9603B172C", Type = "Bit", Name = "Bit", IsExtended = true, Order = 6 },
      new ParameterTypeInfo { Guid = "2DF5570F-B811-4EF9-A153-664279FEE3DC", Type = "Candela", Name = "Candela (cd)", IsExtended = true, Order = 7 },
      new ParameterTypeInfo { Guid = "13985717-D7A5-498A-9115-7A713110A275", Type = "Lumen", Name = "Lumen (lm)", IsExtended = true, Order = 15 },
      new ParameterTypeInfo { Guid = "E1D2BD7C-2A00-4908-9FFA-8BFC6894093F", Type = "Tesla", Name = "Tesla (T)", IsExtended = true, Order = 27 },
      new ParameterTypeInfo { Guid = "FB8CCC4B-4622-4E8C-8A64-88649EA53606", Type = "Pascal", Name = "Pascal (Pa)", IsExtended = true, Order = 20 },
      new ParameterTypeInfo { Guid = "F341C195-3AA3-408F-AD4D-88C5AC8A9901", Type = "Bar", Name = "Bar (bar)", IsExtended = true, Order = 21 },
      new ParameterTypeInfo { Guid = "B1E2CEE5-69F5-4D60-96CD-0A62EAC2C30C", Type = "Psi", Name = "Pounds per square inch (psi)", IsExtended = true, Order = 22 },
      new ParameterTypeInfo { Guid = "B961C5D6-9F65-40CF-A1E6-39D58CC66AB4", Type = "Joule", Name = "Joule (J)", IsExtended = true, Order = 14 },
      new ParameterTypeInfo { Guid = "3D000691-962F-4F9C-B8E5-70F8AF2D9796", Type = "Rotations per minute", Name = "Rotations per minute (rpm)", IsExtended = true, Order = 23 },
      new ParameterTypeInfo { Guid = "A5C9AC6D-2F69-47BA-A124-5D7A3299C794", Type = "Temperature coefficient", Name = "Temperature coefficient (ppm/°C)", IsExtended = true, Order = 26 }
    };

    /// <summary>
    /// Null until ReleaseComponentsWithoutModels is first read, then keeps that value; nothing in
    /// the class resets it, so a later change to the feature is not seen.
    /// </summary>
    private static bool? releaseComponentsWithoutModels;
    #endregion Constants

    #region Properties

    /// <summary>
    /// Queried from the product features on every access, unlike ReleaseComponentsWithoutModels.
    /// </summary>
    public static bool ModelsOnlyMigration {
      get {
        return EDP.GlobalVars.ProductFeatures.GetLibraryMigratorFeatures().ModelsOnlyMode();
      }
    }

    public static bool IsEnableDuplicatedModelCheck {
      get {
        return EDP.GlobalVars.ProductFeatures.GetLibraryMigratorFeatures().DuplicatedModelCheck();
      }
    }

    public static bool ReleaseComponentsWithoutModels {
      get {
        // Only the first read queries the features; each later read returns the cached value.
        if (!releaseComponentsWithoutModels.HasValue) {
          releaseComponentsWithoutModels = EDP.GlobalVars.ProductFeatures.GetLibraryMigratorFeatures().ReleaseComponentsWithoutModels();
        }

        return releaseComponentsWithoutModels.Value;
      }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Extension method using an ordinal comparison that ignores case, so two nulls are equal and
    /// null against any string is not.
    /// </summary>
    public static bool IsSameText(this string value1, string value2) {
      return string.Equals(value1, value2, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// A null or empty value gives false without calling StartsWith; otherwise this is a
    /// case-insensitive prefix test, so ("PartType2", "parttype") is true.
    /// </summary>
    public static bool IsStartsWithText(string value, string subString) {
      return !string.IsNullOrEmpty(value) ? value.StartsWith(subString, StringComparison.OrdinalIgnoreCase) : false;
    }

    /// <summary>
    /// Same null and empty guard as IsStartsWithText, then a case-insensitive search for subString
    /// anywhere in value.
    /// </summary>
    public static bool IsContainsText(string value, string subString) {
      return !string.IsNullOrEmpty(value) ? value.IndexOf(subString, StringComparison.OrdinalIgnoreCase) >= 0 : false;
    }

    /// <summary>
    /// Unlike the other text tests, this one is case-sensitive and has no null guard: "^Cat[0-9]+$"
    /// matches "Cat12" but not "CAT12".
    /// </summary>
    public static bool IsMatchedByPattern(string value, string pattern) {
      return Regex.IsMatch(value, pattern);
    }

    /// <summary>
    /// These getters wrap the private scans, so an unknown name, type or GUID throws instead of
    /// returning an empty result.
    /// </summary>
    public static string GetParameterTypeGuidByName(string name) {
      ParameterTypeInfo parameterTypeInfo = GetParameterTypeInfoByName(name);
      return parameterTypeInfo.Guid;
    }

    public static string GetParameterTypeGuidByType(string type) {
      ParameterTypeInfo parameterTypeInfo = GetParameterTypeInfoByType(type);
      return parameterTypeInfo.Guid;
    }

    public static string GetParameterTypeNameByGuid(string guid) {
      ParameterTypeInfo parameterTypeInfo = GetParameterTypeInfoByGuid(guid);
      return parameterTypeInfo.Name;
    }


    public static string GetParameterTypeByGuid(string guid) {
      ParameterTypeInfo parameterTypeInfo = GetParameterTypeInfoByGuid(guid);
      return parameterTypeInfo.Type;
    }

    /// <summary>
    /// Returns false where GetParameterTypeInfoByGuid would throw, so it can guard GUID lookups.
    /// </summary>
    public static bool IsParameterTypeGuidSupported(string guid) {
      foreach (ParameterTypeInfo info in parameterTypeInfoArray) {
        if (IsSameText(info.Guid, guid))
          return true;
      }
      return false;
    }

    /// <summary>
    /// This GUID is the Text entry's in the table, so the default is Text with Order 1.
    /// </summary>
    public static ParameterTypeInfo GetDefaultParameterTypeInfo() {
      return GetParameterTypeInfoByGuid("4884412E-AAD1-4E69-922A-23C1C75250B1");
    }

    /// <summary>
    /// Looks the module up by name on each call and throws if it is absent or does not implement
    /// IEDesignDataInterface.
    /// </summary>
    public static IEDesignDataInterface GetEDesignDataServer() {
      IEDesignDataInterface server = DXP.GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignDataInterface;
      if (server == null)
        throw new Exception("EDesignData server module not found");

      return server;
    }

    /// <summary>
    /// Filters first, then sorts by Order. With false, only the 14 non-extended types remain,
    /// starting "Text", "Ampere (A)", "Celsius (C)" (Orders 1, 4, 8). With true, all 29 come out,
    /// with "Integer" and "Decimal" second and third.
    /// </summary>
    public static List<string> GetParameterTypeNameList(bool includeExtendedParamTypes) {
      List<string> list = new List<string>();
      foreach (ParameterTypeInfo info in parameterTypeInfoArray.Where(i => !i.IsExtended || includeExtendedParamTypes).OrderBy(i => i.Order)) {
        list.Add(info.Name);
      }
      return list;
    }

    /// <summary>
    /// The empty check comes first because IsMatchedByPattern would throw on null. Exact and prefix
    /// tests ignore case: "Part Type 2" and "TypeCode" match by prefix, "Cat7" and "3_Type_A" match
    /// by the case-sensitive patterns. "Sub Type X" does not match, since "Sub Type" is tested
    /// exactly while only "SubType", "Sub_Type" and "Sub-Type" are prefixes.
    /// </summary>
    public static bool IsComponentTypeParameter(string parameterName) {
      return !string.IsNullOrEmpty(parameterName) &&
        (Utils.IsSameText(parameterName, "Cat") ||
        Utils.IsSameText(parameterName, "Category") ||
        Utils.IsMatchedByPattern(parameterName, "^Cat[0-9]+$") ||
        Utils.IsSameText(parameterName, "SubCat") ||
        Utils.IsSameText(parameterName, "SubCategory") ||
        Utils.IsSameText(parameterName, "Sub Category") ||
        Utils.IsSameText(parameterName, "ComponentCategory") ||
        Utils.IsSameText(parameterName, "Component Category") ||
        Utils.IsSameText(parameterName, "Component_Category") ||
        Utils.IsStartsWithText(parameterName, "PartType") ||
        Utils.IsStartsWithText(parameterName, "Part Type") ||
        Utils.IsStartsWithText(parameterName, "Part_Type") ||
        Utils.IsStartsWithText(parameterName, "Type") ||
        Utils.IsStartsWithText(parameterName, "C_Type") ||
        Utils.IsMatchedByPattern(parameterName, "^[0-9]+_Type.*$") ||
        Utils.IsStartsWithText(parameterName, "SubType") ||
        Utils.IsSameText(parameterName, "Sub Type") ||
        Utils.IsStartsWithText(parameterName, "Sub_Type") ||
        Utils.IsStartsWithText(parameterName, "Sub-Type") ||
        Utils.IsSameText(parameterName, "ComponentType") ||
        Utils.IsSameText(parameterName, "Component Type") ||
        Utils.IsStartsWithText(parameterName, "Component_Type"));
    }

    /// <summary>
    /// Uses the first mapping whose ServerParameter equals the name, ignoring case. No mapping or
    /// an empty SourceParameter gives false; otherwise the source must be exactly "&lt;Auto&gt;",
    /// compared case-sensitively, so "&lt;auto&gt;" gives false.
    /// </summary>
    public static bool IsAutoParameter(string serverParameter, List<ParameterMapping> parameterMappingList) {
      ParameterMapping parameterMapping = parameterMappingList.FirstOrDefault(i => i.ServerParameter.Equals(serverParameter, StringComparison.OrdinalIgnoreCase));
      if ((parameterMapping == null) || string.IsNullOrEmpty(parameterMapping.SourceParameter)) {
        return false;
      }

      return parameterMapping.SourceParameter.Equals("<Auto>");
    }

    public static bool IsSupplierParameter(string parameterName) {
      if (string.IsNullOrEmpty(parameterName)) {
        return false;
      }

      // Upper-casing with the current culture lets the case-sensitive checks below accept any
      // casing: "Supplier 2" and "supplier part number 10" match, but "Supplier2" does not,
      // because a space must come before the digits.
      string parameter = parameterName.ToUpper();
      return parameter.Equals("SUPPLIER") || parameter.Equals("SUPPLIER PART NUMBER")
        || Regex.IsMatch(parameter, @"^SUPPLIER \d+$") || Regex.IsMatch(parameter, @"^SUPPLIER PART NUMBER \d+$");
    }

    public static bool IsSymbolNameParameter(string parameterName) {
      if (string.IsNullOrEmpty(parameterName)) {
        return false;
      }

      return IsSameText(parameterName, "Symbol Name");
    }

    public static bool IsComponentLinkParameter(string parameterName) {
      if (string.IsNullOrEmpty(parameterName)) {
        return false;
      }

      // After upper-casing, the name must be COMPONENTLINK, then one or more digits, then URL or
      // DESCRIPTION: "ComponentLink1Url" matches, while "ComponentLinkUrl" does not.
      string parameter = parameterName.ToUpper();
      return Regex.IsMatch(parameter, @"^COMPONENTLINK[0-9]+URL$") || Regex.IsMatch(parameter, @"^COMPONENTLINK[0-9]+DESCRIPTION$");
    }

    /// <summary>
    /// Exact names only, ignoring case; "Spice Prefix" matches but "Spice Prefix 2" does not.
    /// </summary>
    public static bool IsSimulationParameter(string parameterName) {
      return !string.IsNullOrEmpty(parameterName) &&
        (Utils.IsSameText(parameterName, "SIMULATION") ||
        Utils.IsSameText(parameterName, "KIND") ||
        Utils.IsSameText(parameterName, "SUBKIND") ||
        Utils.IsSameText(parameterName, "NETLIST") ||
        Utils.IsSameText(parameterName, "SPICE PREFIX") ||
        Utils.IsSameText(parameterName, "EXCLUDED PARTS"));
    }

    /// <summary>
    /// Returns false, leaving componentType null, when there is no service, no login, or
    /// BrowseComponentType returns false. Otherwise the walk climbs from the chosen tag through its
    /// parents, putting each HRID in front, so "Resistors" under a root "Passive" gives
    /// "Passive\Resistors". The walk stops at an empty parent GUID or an unresolved tag; if the
    /// first lookup fails, the path is empty and the method still returns true.
    /// </summary>
    public static bool ChooseComponentTypeFromServer(IMigrationDirectoryService migrationDirectoryService, out ValueSettingsString componentType) {
      componentType = null;
      if (migrationDirectoryService == null || !migrationDirectoryService.CheckLoginToServer())
        return false;

      string componentTypeGuid = string.Empty;
      if (!GetEDesignDataServer().GetGUIActions().BrowseComponentType(migrationDirectoryService.Vault, string.Empty, ref componentTypeGuid))
        return false;

      StringBuilder componentTypePath = new StringBuilder();
      do {
        IULB_Tag tag = migrationDirectoryService.Vault.TagByGUID(componentTypeGuid);
        if (tag == null)
          break;

        // The separator goes in before the next HRID is put in front, so no leading or trailing
        // backslash appears.
        if (componentTypePath.Length > 0)
          componentTypePath.Insert(0, "\\");

        componentTypePath.Insert(0, tag.GetHRID());

        componentTypeGuid = tag.GetParentTagGUID();
      }
      while (!string.IsNullOrEmpty(componentTypeGuid));

      componentType = new ValueSettingsString(componentTypePath.ToString()) { Source = DataSource.dsUser, IsReadOnly = false };
      return true;
    }

    /// <summary>
    /// True only when the declared type is the Text GUID from the table, the definition type is
    /// "ExtendedSimpleType" (ignoring case) and a definition GUID is present.
    /// </summary>
    public static bool IsExtendedSimpleTypeParameterDefinition(string parameterTypeGuid, string definitionType, string definitionGuid) {
      return IsSameText(parameterTypeGuid, "4884412E-AAD1-4E69-922A-23C1C75250B1") &&
        IsSameText(definitionType, "ExtendedSimpleType") &&
        !string.IsNullOrEmpty(definitionGuid);
    }

    /// <summary>
    /// Returns the definition GUID when the parameter is Text extended by a simple type the table
    /// knows; a definition GUID missing from the table falls back to the declared type GUID.
    /// </summary>
    public static string GetRealComponentTemplateParameterType(Rt_ComponentLibrary.IComponentTemplateParameter parameter) {
      if (IsExtendedSimpleTypeParameterDefinition(parameter.GetParamType(), parameter.GetDefinitionType(), parameter.GetDefinitionGUID()) &&
          IsParameterTypeGuidSupported(parameter.GetDefinitionGUID()))
        return parameter.GetDefinitionGUID();

      return parameter.GetParamType();
    }

    #endregion Methods

    #region Private methods

    /// <summary>
    /// These scans compare ignoring case and return the first match; on no match they throw a plain
    /// Exception, which includes null input, since no entry field is null.
    /// </summary>
    private static ParameterTypeInfo GetParameterTypeInfoByName(string name) {
      foreach (ParameterTypeInfo info in parameterTypeInfoArray) {
        if (IsSameText(info.Name, name))
          return info;
      }
      throw new Exception("Invalid parameter name");
    }

    private static ParameterTypeInfo GetParameterTypeInfoByType(string type) {
      foreach (ParameterTypeInfo info in parameterTypeInfoArray) {
        if (IsSameText(info.Type, type))
          return info;
      }
      throw new Exception("Invalid parameter type");
    }

    private static ParameterTypeInfo GetParameterTypeInfoByGuid(string guid) {
      foreach (ParameterTypeInfo info in parameterTypeInfoArray) {
        if (IsSameText(info.Guid, guid))
          return info;
      }
      throw new Exception("Invalid parameter GUID");
    }

    #endregion Private methods

  }
}
