/*
 * Adds a component chosen through a supplier part search to a component library document. In
 * single-editor mode Execute posts a command to another module. Otherwise it has the part search
 * manager select a part, and AddComponent builds a new component definition from it. That
 * definition gets a part choice entry, the part's parameters, a description, a comment and
 * datasheet links, and the document is then refreshed and marked modified. Supplier import
 * preferences can rename or drop parameters on the way in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DXP;
using EDP;
using SCH;

public class Commands 
{
  /// <summary>
  /// Passed to SetPartChoiceType on every part choice entry this class creates.
  /// </summary>
  const int PartChoiceTypePart = 4;

  public void GetState_Execute(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
  {
    GetStateExecute(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
  }

  public void Command_Execute(IServerDocumentView view, ref string parameters)
  {
    Execute(view, ref parameters);
  }

  void Execute(IServerDocumentView view, ref string parameters)
  {
    // Views whose owner document is not a component library document are ignored; the pattern
    // variable supplies the typed document to both branches.
    if (!(IServerDocumentViewHelper.GetOwnerDocument(view) is IComponentLibraryDocument document))
      return;

    if (document.GetIsSingleEditorMode())
    {
      DoSingleEditorExecute(view);
      return;
    }

    DoBatchEditorExecute(document); 
  }

  void DoSingleEditorExecute(IServerDocumentView view)
  {
    string commandLine = string.Empty;

    // The command line is empty, so only the view carries context to the target command.
    DXP.Utils.MessageRouterPostCommandToModule("SingleComponentEditor:CreateFromPartSearch", ref commandLine, view);
  }

  void DoBatchEditorExecute(IComponentLibraryDocument document)
  {
    // Both managers are needed: the supplier manager for import preferences and the part search
    // manager to select the part. If either is missing, the command ends silently.
    var supplierManager = EDP.Utils.GetSupplierManager(); 
    if (supplierManager == null)
      return;

    var partSearchManager = EDP.Utils.GetPartSearchManager();
    if (partSearchManager == null)
      return;

    // A null part ends the command with the document untouched.
    IManufacturerPart part = IPartSearchManagerHelper.SelectPart(partSearchManager);
    if (part == null)
      return;

    AddComponent(supplierManager, part, document);
    string S = "";
    // Refresh and SetModified run whenever a part was selected, even if AddComponent returned
    // early without adding anything.
    document.Refresh(ref S);
    document.SetModified(true);
  }

  /// <summary>
  /// Supplier import preferences are applied first: an excluded name yields null, and a non-empty
  /// import name replaces the given name. The resulting name is matched against the set's required
  /// parameters, and a new required parameter is created and added when none matches, so repeated
  /// names share one required parameter. The returned parameter is not yet attached to any
  /// definition.
  /// </summary>
  IParameter CreateParameter(ISupplierManager supplierManager, string parameterName, string parameterValue, IComponentLibraryDocument componentLibraryDocument, IRequiredParameterList requiredParameterList)
  {
    var importParameterPref = ISupplierManagerHelper.FindImportParameterPreferences(supplierManager, parameterName);
    if (importParameterPref != null)
    {
      if (importParameterPref.Get_Exclude())
        return null;

      var importName = importParameterPref.Get_ImportName();
      if (importName != "")
        parameterName = importName;

      importParameterPref.Get_Visible(); 
    }

    IRequiredParameter requiredParameter = IRequiredParameterListHelper.Find(requiredParameterList, parameterName);
    if (requiredParameter == null)
    {
      requiredParameter = IComponentLibraryDocumentHelper.CreateRequiredParameter(componentLibraryDocument);
      requiredParameter.SetParameterName(parameterName);
      requiredParameterList.Add(requiredParameter);
    }

    var parameter = IComponentLibraryDocumentHelper.CreateParameter(componentLibraryDocument);
    parameter.SetRequiredParameter(requiredParameter);
    parameter.SetValue(parameterValue);

    return parameter;
  }

  /// <summary>
  /// A null from CreateParameter, meaning the name is excluded by preference, adds nothing.
  /// </summary>
  void AddParameterIfNeed(ISupplierManager supplierManager, IComponentDefinition componentDefinition, string parameterName, string parameterValue, IComponentLibraryDocument componentLibraryDocument, IRequiredParameterList requiredParameterList)
  {
    var parameter = CreateParameter(supplierManager, parameterName, parameterValue, componentLibraryDocument, requiredParameterList);
    if (parameter != null)
      IAbstractItemHelper.Parameters(componentDefinition).Add(parameter);
  }

  /// <summary>
  /// Looks up the name, after import renaming, among the definition's existing parameters. A match
  /// gets the new value appended after a comma; otherwise the value goes through
  /// AddParameterIfNeed. Example: an existing Comment of X and a value Y give X, Y.
  /// </summary>
  void AppendOrAddParameter(ISupplierManager supplierManager, IComponentDefinition componentDefinition, string parameterName, string parameterValue, IComponentLibraryDocument componentLibraryDocument, IRequiredParameterList requiredParameterList)
  {
    IParameter parameter = null;
    string prefParameterName;

    var supplierImportParameterPref = ISupplierManagerHelper.FindImportParameterPreferences(supplierManager, parameterName);
    if (supplierImportParameterPref != null && supplierImportParameterPref.Get_ImportName() != "")
      prefParameterName = supplierImportParameterPref.Get_ImportName();
    else
      prefParameterName = parameterName;

    // The loop leaves parameter non-null only on a break, so the check after it tells a match from
    // no match.
    for (int I = 0; I < IAbstractItemHelper.Parameters(componentDefinition).Count(); I++)
    {
      parameter = IParameterListHelper.Get(IAbstractItemHelper.Parameters(componentDefinition), I);
      if (parameter.GetName() == prefParameterName)
        break;

      parameter = null;
    }

    if (parameter != null)
      parameter.SetValue( string.Format("{0}, {1}", parameter.GetValue(),  parameterValue));
    else
      AddParameterIfNeed(supplierManager, componentDefinition, parameterName, parameterValue, componentLibraryDocument, requiredParameterList);
  }

  /// <summary>
  /// Linear scan of the group's definitions by ID; returns the first match or null.
  /// </summary>
  IComponentDefinition SearchComponentDefinition(IGroup group, string componentDefinitionName)
  {
    for (int I = 0; I < IAbstractGroupHelper.ComponentDefinitions(group).Count(); I++)
    {
      if (IComponentDefinitionListHelper.Get(IAbstractGroupHelper.ComponentDefinitions(group), I).GetID() == componentDefinitionName)
        return IComponentDefinitionListHelper.Get(IAbstractGroupHelper.ComponentDefinitions(group), I);
    }

    return null; 
  }
  
  /// <summary>
  /// Tries the base ID first, then appends a space and 1, 2, and so on. Example: with Component and
  /// Component 1 present, the result is Component 2.
  /// </summary>
  string GetUniqueComponentID(IGroup group, string componentDefinitionId)
  {
    var finalComponentId = componentDefinitionId;
    int index = 0;
    
    while (SearchComponentDefinition(group, finalComponentId) != null)
    {
      index++; 
      finalComponentId = componentDefinitionId + " " + index.ToString(); 
    }

    return finalComponentId;
  }

  string GetUniquePartChoice(IRequiredPartChoiceList requiredPartChoiceList)
  {
    List<string> partChoices = new List<string>();
    for (int index = 0; index < requiredPartChoiceList.Count(); index++)
    {
      string s = IRequiredPartChoiceListHelper.Get(requiredPartChoiceList, index).GetName();
      partChoices.Add(s);
    }

    string uniquePartChoice = string.Empty;
    int I = 0;
    do
    {
      I++;
      uniquePartChoice = "Part Choice " + I;
    }
    while (partChoices.Contains(uniquePartChoice));

    return uniquePartChoice;
  }

  /// <summary>
  /// Returns the first required part choice that no entry in partChoiceDataList references. If
  /// every one is referenced, or the list is empty, a new visible one with a unique name is created
  /// and added to the set.
  /// </summary>
  IRequiredPartChoice GetRequiredPartChoiceEmpty(IComponentLibraryDocument componentLibraryDocument, IRequiredPartChoiceList requiredPartChoiceList, IPartChoiceDataList partChoiceDataList)
  {
    IRequiredPartChoice requiredPartChoice = null;
    for (int I = 0; I < requiredPartChoiceList.Count(); I++)
    {
      requiredPartChoice = IRequiredPartChoiceListHelper.Get(requiredPartChoiceList, I);
      for (int J = 0; J < partChoiceDataList.Count(); J++)
      {
        // Clearing the candidate on a match marks it as used, so the check below moves on to the
        // next required part choice.
        if (IPartChoiceDataHelper.GetRequiredPartChoice(IPartChoiceDataListHelper.Get(partChoiceDataList, J)) == requiredPartChoice)
          requiredPartChoice = null;
      }

      if (requiredPartChoice != null)
        return requiredPartChoice;
    }

    string s = GetUniquePartChoice(requiredPartChoiceList);
    requiredPartChoice = IComponentLibraryDocumentHelper.CreateRequiredPartChoice(componentLibraryDocument);
    requiredPartChoice.SetName(s);
    requiredPartChoice.SetVisible(true);
    requiredPartChoiceList.Add(requiredPartChoice);
    return requiredPartChoice;
  }

  /// <summary>
  /// Does nothing when an entry with the same manufacturer name and part number already exists;
  /// otherwise a new entry is bound to an unreferenced required part choice.
  /// </summary>
  void AddPartChoiceData(string manufacturerName, string manufacturerPartNumber, IComponentLibraryDocument componentLibraryDocument, IRequiredPartChoiceList requiredPartChoiceList, IPartChoiceDataList partChoiceDataList)
  {
    for (int index = 0; index < partChoiceDataList.Count(); index++)
    {
      if (IPartChoiceDataListHelper.Get(partChoiceDataList, index).GetManufacturerName() == manufacturerName && IPartChoiceDataListHelper.Get(partChoiceDataList, index).GetMPN() == manufacturerPartNumber)
        return;
    }

    IRequiredPartChoice requiredPartChoice = GetRequiredPartChoiceEmpty(componentLibraryDocument, requiredPartChoiceList, partChoiceDataList);

    IPartChoiceData partChoiceData = IComponentLibraryDocumentHelper.CreatePartChoiceData(componentLibraryDocument);
    partChoiceDataList.Add(partChoiceData);

    partChoiceData.SetRequiredPartChoice(requiredPartChoice);
    partChoiceData.SetManufacturerName(manufacturerName);
    partChoiceData.SetMPN(manufacturerPartNumber);
    partChoiceData.SetPartChoiceType(PartChoiceTypePart); 
  }

  /// <summary>
  /// Each lookup (component set, required parameters, default group, definition list) must succeed,
  /// or the method returns before anything is created.
  /// </summary>
  void AddComponent(ISupplierManager supplierManager, IManufacturerPart part, IComponentLibraryDocument componentLibraryDocument)
  {
    if (part == null || componentLibraryDocument == null)
      return;

    var componentSet = IComponentLibraryDocumentHelper.GetComponentSet(componentLibraryDocument);
    if (componentSet == null)
      return;

    var requiredParameterList = IComponentSetHelper.RequiredParameters(componentSet);
    if (requiredParameterList == null)
      return;

    var group = IComponentSetHelper.DefaultGroup(componentSet);
    if (group == null)
      return;

    var componentDefinitionList = IAbstractGroupHelper.ComponentDefinitions(group);
    if (componentDefinitionList == null)
      return;

    var componentDefinition = IComponentLibraryDocumentHelper.CreateComponentDefinition(componentLibraryDocument);
    // The ID is chosen before the definition joins the list, so the search never finds the new
    // definition itself.
    componentDefinition.SetID(GetUniqueComponentID(group, "Component"));

	  var requiredPartChoiceList = IComponentSetHelper.RequiredPartChoices(componentSet);
    var partChoiceDataList = IComponentDefinitionHelper.GetPartChoiceDatas(componentDefinition); 
    
    // Any return from here on leaves the new definition out of the group's list.
    if (partChoiceDataList == null || requiredPartChoiceList == null)
      return;

    AddPartChoiceData(part.GetManufacturerName(), part.GetManufacturerPartNumber(), componentLibraryDocument, requiredPartChoiceList, partChoiceDataList);

    if (IAbstractItemHelper.Parameters(componentDefinition) == null)
      return; 

    // Each non-null part parameter passes through import preferences and may be renamed or
    // dropped.
    for (int index = 0; index < part.GetParametersCount(); index++)
    {
      var manufacturerPartParameter = IManufacturerPartHelper.GetParameterAt(part, index);
      if (manufacturerPartParameter != null)
        AddParameterIfNeed(supplierManager, componentDefinition, manufacturerPartParameter.GetState_Name(), manufacturerPartParameter.GetState_Value(), componentLibraryDocument, requiredParameterList);
    }

    AddParameterIfNeed(supplierManager, componentDefinition, "Description", part.GetDescription(), componentLibraryDocument, requiredParameterList);
    // Comment is appended to rather than added, so a Comment already produced from the part's
    // parameters keeps its value, followed by the part number.
    AppendOrAddParameter(supplierManager, componentDefinition, "Comment", part.GetManufacturerPartNumber(), componentLibraryDocument, requiredParameterList);

    for (int index = 0; index < part.GetDatasheetUrlsCount(); index++)
    {
      // Links are numbered from 1. The description is the text after the URL's last path
      // separator, so a URL ending in /docs/sheet.pdf gives sheet.pdf.
      AddParameterIfNeed(supplierManager, componentDefinition, string.Format("ComponentLink{0}Description", index + 1), Path.GetFileName(part.GetDatasheetUrlAt(index)), componentLibraryDocument, requiredParameterList);
      AddParameterIfNeed(supplierManager, componentDefinition, string.Format("ComponentLink{0}URL", index + 1), part.GetDatasheetUrlAt(index), componentLibraryDocument, requiredParameterList);
    }        

    // The parent group is set just before the definition is added to that group's list.
    componentDefinition.SetParentGroup(group);

    componentDefinitionList.Add(componentDefinition);
  }

  void GetStateExecute(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
  {
    // Enabled only when both managers exist; visible follows enabled, and checked, caption and
    // image file are left as passed in.
    argEnabled = (EDP.Utils.GetSupplierManager() != null) && (EDP.Utils.GetPartSearchManager() != null);
    argVisible = argEnabled; 
  }
}
