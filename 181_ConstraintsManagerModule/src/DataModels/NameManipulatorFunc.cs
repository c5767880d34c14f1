namespace ConstraintsManager.Module.DataModels;

/// <summary>
/// Gives a cloned rule its name from the source rule's name.
/// </summary>
public delegate string NameManipulatorFunc(string name);
