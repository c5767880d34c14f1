/*
 * Keeps the built-in and user simulation specifications in memory, plus one fixed default
 * specification. The built-in list is read from a built-in provider, and hidden flags are written
 * back to it as an array of IDs. The user list is loaded from the injected provider, and every
 * user edit rewrites the whole list. When the user provider reports an outside change, the list is
 * reloaded and the change is re-raised to this class's own subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.DataModel.Objects;
using SIAnalyzer.Services;

namespace SIAnalyzer.Repositories;

internal class SpecificationsProvider : IDisposable
{
  private readonly List<ISimSpecificationDataModel> builtInSimSpecifications = new();
  private readonly List<ISimSpecificationDataModel> userSimSpecifications = new();

  private readonly IUserSpecificationsProvider userSpecificationsProvider;
  private readonly IBuiltInSpecificationsProvider builtInSpecificationsProvider;

  /// <summary>
  /// Reached only through this() from the public constructor, so DefaultSimSpecification is built
  /// before either list is loaded.
  /// </summary>
  private SpecificationsProvider()
  {
    var defaultSpecBuilder = new SimSpecificationDataModel.SimSpecificationDataModelBuilder(Contracts.DataModel.Enums.SpecType.BuiltIn);
    defaultSpecBuilder.SetImpedanceConstraint(new ImpedanceSpecificationDataModel(80, .1, .1));
    defaultSpecBuilder.SetDelayConstraint(500);
    var insertionLossesDataModel = new LossesSpecificationDataModel(new[] { new LossesBoundary(0, 2, -20, -20, isLowerBoundary: true) }, 2, allowableLossByLowerBoundary: true);
    defaultSpecBuilder.SetInsertionLossesSpecification(insertionLossesDataModel);
    var returnLossesSpecification = new LossesSpecificationDataModel(new[] { new LossesBoundary(0, 2, -15, -15, isLowerBoundary: false) }, 2, allowableLossByLowerBoundary: false);
    defaultSpecBuilder.SetReturnLossesSpecification(returnLossesSpecification);
    defaultSpecBuilder.SetId("default");

    DefaultSimSpecification = defaultSpecBuilder.Build("Main");
  }

  public SpecificationsProvider(IUserSpecificationsProvider userSpecificationsProvider)
      : this()
  {
    this.userSpecificationsProvider = userSpecificationsProvider;
    this.builtInSpecificationsProvider = new BuiltInSpecificationsProvider();

    ReadBuiltInSpecifications();
    ReadUserSpecifications();

    // Subscribes only after both lists are filled, so the handler always replaces data that was
    // already loaded.
    userSpecificationsProvider.UserSpecificationsChanged += OnUserSpecificationsChanged;
  }

  /// <summary>
  /// Built-in entries come first, hidden ones included; callers filter on IsHidden themselves.
  /// </summary>
  public IEnumerable<ISimSpecificationDataModel> SimSpecifications => builtInSimSpecifications.Concat(userSimSpecifications);
  public ISimSpecificationDataModel DefaultSimSpecification { get; }
  public IReadOnlyList<ISimSpecificationDataModel> UserSimSpecifications => userSimSpecifications;
  public IReadOnlyList<ISimSpecificationDataModel> BuiltInSimSpecifications => builtInSimSpecifications;

  public void AddUserSimSpecification(ISimSpecificationDataModel model)
  {
    userSimSpecifications.Add(model);
    SaveUserSimSpecifications();
  }

  /// <summary>
  /// Saves even when the model is not in the list, which rewrites the list unchanged.
  /// </summary>
  public void DeleteUserSimSpecification(ISimSpecificationDataModel model)
  {
    userSimSpecifications.Remove(model);
    SaveUserSimSpecifications();
  }

  public void ChangeUserSimSpecification(ISimSpecificationDataModel oldModel, ISimSpecificationDataModel newModel)
  {
    // Matches on Id ignoring case, so "Spec1" finds "spec1"; with no match nothing is replaced or
    // saved.
    var index = userSimSpecifications.FindIndex(s => oldModel.Id.Equals(s.Id, StringComparison.InvariantCultureIgnoreCase));
    if (index >= 0)
    {
      userSimSpecifications[index] = newModel;
      SaveUserSimSpecifications();
    }
  }

  /// <summary>
  /// Needs the concrete SimSpecificationDataModel. The saved array holds every hidden built-in ID,
  /// not just this one.
  /// </summary>
  public void SetBuiltInSpecificationHidden(ISimSpecificationDataModel model)
  {
    ((SimSpecificationDataModel)model).IsHidden = true;

    var hiddenIds = builtInSimSpecifications.Where(s => s.IsHidden).Select(x => x.Id).ToArray();
    builtInSpecificationsProvider.SaveHiddenSpecificationsIds(hiddenIds);
  }

  public void ReadBuiltInSpecifications()
  {
    builtInSimSpecifications.Clear();
    builtInSimSpecifications.AddRange(builtInSpecificationsProvider.ReadBuiltInSpecifications());
  }

  public void RestoreBuiltInSpecifications()
  {
    foreach (var spec in builtInSimSpecifications.Cast<SimSpecificationDataModel>())
    {
      spec.IsHidden = false;
    }

    // The empty array clears the stored hidden set to match the flags reset above.
    builtInSpecificationsProvider.SaveHiddenSpecificationsIds(Array.Empty<string>());
  }

  public event EventHandler? UserSpecificationsChanged;

  private void OnUserSpecificationsChanged(object sender, EventArgs e)
  {
    ReadUserSpecifications();
    UserSpecificationsChanged?.Invoke(this, EventArgs.Empty);
  }

  private void ReadUserSpecifications()
  {
    userSimSpecifications.Clear();
    userSimSpecifications.AddRange(userSpecificationsProvider.ReadUserSpecifications());
  }

  private void SaveUserSimSpecifications()
  {
    // The spread builds a new collection, so the provider gets a snapshot that later list edits do
    // not touch.
    userSpecificationsProvider.SaveUserSpecifications([.. userSimSpecifications]);
  }

  public void Dispose()
  {
    userSpecificationsProvider.Dispose();
  }

  /// <summary>
  /// Works as an upsert keyed on Id ignoring case: matches are replaced, others appended. An empty
  /// input leaves needToSave false, so nothing is written.
  /// </summary>
  public void SynchronizeUserSpecifications(IEnumerable<ISimSpecificationDataModel> specsToSave)
  {
    var needToSave = false;

    foreach (var spec in specsToSave)
    {
      var index = userSimSpecifications.FindIndex(s => spec.Id.Equals(s.Id, StringComparison.InvariantCultureIgnoreCase));
      if (index >= 0)
      {
        userSimSpecifications[index] = spec;
      }
      else
      {
        userSimSpecifications.Add(spec);
      }

      needToSave = true;
    }

    if (needToSave)
    {
      SaveUserSimSpecifications();
    }
  }
}
