/*
 * Stores named values grouped into sections as ExternalParameter entries in a project's or a
 * workspace's parameter list. BaseOptionStorage adds nested update brackets and a modify step that
 * deletes and then re-adds an entry. The project storage holds back its modified mark until the
 * outermost bracket closes and marks only real changes, while the workspace storage marks the
 * workspace on every write. Lookups match section and name with StringUtils.SameText in a linear
 * walk of the list.
 */
using System;
using DXP;
using RT_CommonInterfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
  internal abstract class BaseOptionStorage : IOptionsStorage
  {
    /// <summary>
    /// Depth of open BeginUpdate calls; UpdateFinished runs when it drops back to zero.
    /// </summary>
    protected int fUpdateCount;

    public abstract void AddExternalParameter(string argSection, string argName, string argValue);
    public abstract void ClearExternalParameters(string argSection);
    public abstract void DeleteExternalParameter(string argSection, string argName);
    public abstract string GetExternalParameterValue(string argSection, string argName, string argDefaultValue);
    public abstract string GetFileName();
    public abstract string GetSectionText(string argSection);
    public abstract bool SectionExists(string argSection);

    public BaseOptionStorage()
    {
      this.fUpdateCount = 0;
    }

    public virtual void BeginUpdate()
    {
      ++this.fUpdateCount;
    }

    public virtual void EndUpdate()
    {
      // Floored at zero, so an unmatched EndUpdate still calls UpdateFinished. For example, Begin,
      // Begin, End leaves 1 and does nothing; the second End reaches 0 and finishes.
      this.fUpdateCount = Math.Max(this.fUpdateCount - 1, 0);
      if (this.fUpdateCount != 0)
        return;
      this.UpdateFinished();
    }

    public virtual void ModifyExternalParameter(string argSection, string argName, string argNewValue)
    {
      // A missing entry reads as empty, so setting a missing parameter to an empty string adds
      // nothing.
      if (string.Equals(this.GetExternalParameterValue(argSection, argName, string.Empty), argNewValue))
        return;
      // The bracket makes the delete and add count as one change for storages that defer their
      // modified mark. The finally closes it even when either step throws.
      this.BeginUpdate();
      try
      {
        this.DeleteExternalParameter(argSection, argName);
        this.AddExternalParameter(argSection, argName, argNewValue);
      }
      finally
      {
        this.EndUpdate();
      }
    }

    protected virtual void UpdateFinished()
    {
    }

    protected bool InUpdate() => this.fUpdateCount > 0;
  }

  internal class ProjectOptionStorage : ToolchainOptionStorage
  {
    private Project fProject;
    /// <summary>
    /// Set by SmartModified inside an update bracket and consumed by UpdateFinished, so the project
    /// is marked modified once per outermost bracket.
    /// </summary>
    private bool fModifiedInUpdate;

    public ProjectOptionStorage(Project aProject)
    {
      this.fProject = aProject;
      this.fModifiedInUpdate = false;
    }

    public override void AddExternalParameter(string aSection, string aName, string aValue)
    {
      // Updates the first entry matching section and name, and marks modified only when the value
      // differs by exact comparison. With no match, it appends a new entry owned by the project.
      for (int index = 0; index < this.fProject.ExternalParameters.Count; ++index)
      {
        if (StringUtils.SameText(((ExternalParameter) this.fProject.ExternalParameters[index]).Section, aSection) && StringUtils.SameText(((ExternalParameter) this.fProject.ExternalParameters[index]).Name, aName))
        {
          if (!string.Equals(((ExternalParameter) this.fProject.ExternalParameters[index]).Value, aValue))
          {
            ((ExternalParameter) this.fProject.ExternalParameters[index]).Value = aValue;
            this.SmartModified();
          }
          return;
        }
      }
      ExternalParameter externalParameter = new ExternalParameter((Connective) this.fProject);
      externalParameter.Section = aSection;
      externalParameter.Name = aName;
      externalParameter.Value = aValue;
      this.fProject.ExternalParameters.Add(externalParameter);
      this.SmartModified();
    }

    public override void ClearExternalParameters(string aSection)
    {
      // Walks backwards so that deleting an entry does not shift entries not yet visited. The
      // project is marked modified even when nothing matched.
      for (int index = this.fProject.ExternalParameters.Count - 1; index >= 0; --index)
      {
        if (StringUtils.SameText(((ExternalParameter) this.fProject.ExternalParameters[index]).Section, aSection))
          this.fProject.ExternalParameters.Delete(index);
      }
      this.SmartModified();
    }

    public override string GetExternalParameterValue(
      string aSection,
      string aName,
      string defaultValue)
    {
      // Returns the first match in list order, or defaultValue when none matches.
      for (int index = 0; index < this.fProject.ExternalParameters.Count; ++index)
      {
        if (StringUtils.SameText(((ExternalParameter) this.fProject.ExternalParameters[index]).Section, aSection) && StringUtils.SameText(((ExternalParameter) this.fProject.ExternalParameters[index]).Name, aName))
          return ((ExternalParameter) this.fProject.ExternalParameters[index]).Value;
      }
      return defaultValue;
    }

    public override void DeleteExternalParameter(string aSection, string aName)
    {
      // Removes only the last matching entry, and marks modified only when one was removed.
      for (int index = this.fProject.ExternalParameters.Count - 1; index >= 0; --index)
      {
        if (StringUtils.SameText(((ExternalParameter) this.fProject.ExternalParameters[index]).Section, aSection) && StringUtils.SameText(((ExternalParameter) this.fProject.ExternalParameters[index]).Name, aName))
        {
          this.fProject.ExternalParameters.Delete(index);
          this.SmartModified();
          break;
        }
      }
    }

    public override string GetSectionText(string aSection)
    {
      string sectionText = string.Empty;
      if (!this.SectionExists(aSection))
        return sectionText;
      // Builds Name=Value lines ending in CRLF, in reverse list order: entries A=1 then B=2 give
      // "B=2\r\nA=1\r\n". A missing section yields an empty string.
      for (int index = this.fProject.ExternalParameters.Count - 1; index >= 0; --index)
      {
        if (StringUtils.SameText(((ExternalParameter) this.fProject.ExternalParameters[index]).Section, aSection))
          sectionText = sectionText + ((ExternalParameter) this.fProject.ExternalParameters[index]).Name + "=" + ((ExternalParameter) this.fProject.ExternalParameters[index]).Value + "\r\n";
      }
      return sectionText;
    }

    public override bool SectionExists(string aSection)
    {
      for (int index = this.fProject.ExternalParameters.Count - 1; index >= 0; --index)
      {
        if (StringUtils.SameText(((ExternalParameter) this.fProject.ExternalParameters[index]).Section, aSection))
          return true;
      }
      return false;
    }

    public override string GetFileName() => this.fProject.ProjectFullPath();

    protected override void UpdateFinished()
    {
      if (!this.fModifiedInUpdate)
        return;
      this.fProject.SetModified();
      this.fModifiedInUpdate = false;
    }

    /// <summary>
    /// This storage has no device, so the name is always empty and setting it does nothing.
    /// </summary>
    public override string GetDeviceName() => string.Empty;

    public override void SetDeviceName(string aDeviceName)
    {
    }

    /// <summary>
    /// Inside an update, only the flag is set and UpdateFinished makes the SetModified call later.
    /// Outside an update, the project is marked at once.
    /// </summary>
    private void SmartModified()
    {
      if (this.InUpdate())
        this.fModifiedInUpdate = true;
      else
        this.fProject.SetModified();
    }
  }

  /// <summary>
  /// Adds the device name accessors of IToolChainOptionsStorage to the base storage.
  /// </summary>
  internal abstract class ToolchainOptionStorage : BaseOptionStorage, IToolChainOptionsStorage, IOptionsStorage
  {
    public abstract string GetDeviceName();

    public abstract void SetDeviceName(string argDeviceName);
  }

  /// <summary>
  /// Does not override UpdateFinished, so writes are never deferred. One ModifyExternalParameter
  /// call marks the workspace once in DeleteExternalParameter and once more in
  /// AddExternalParameter.
  /// </summary>
  internal class Workspace_OptionStorage : BaseOptionStorage
  {
    private readonly Workspace fWorkspace;

    public Workspace_OptionStorage(Workspace aWorkspace) => this.fWorkspace = aWorkspace;

    public override void AddExternalParameter(string aSection, string aName, string aValue)
    {
      // Overwrites the first match without comparing values. The finally marks the workspace
      // modified on every path, including the early return and an exception.
      try
      {
        for (int index = 0; index < this.fWorkspace.ExternalParameters.Count; ++index)
        {
          if (StringUtils.SameText(((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Section, aSection) && StringUtils.SameText(((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Name, aName))
          {
            ((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Value = aValue;
            return;
          }
        }
        ExternalParameter externalParameter = new ExternalParameter((Connective) this.fWorkspace);
        externalParameter.Section = aSection;
        externalParameter.Name = aName;
        externalParameter.Value = aValue;
        this.fWorkspace.ExternalParameters.Add(externalParameter);
      }
      finally
      {
        this.fWorkspace.SetModified();
      }
    }

    public override void ClearExternalParameters(string aSection)
    {
      // Walks backwards as the project storage does. The workspace is marked modified even when no
      // entry was removed.
      for (int index = this.fWorkspace.ExternalParameters.Count - 1; index >= 0; --index)
      {
        if (StringUtils.SameText(((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Section, aSection))
          this.fWorkspace.ExternalParameters.Delete(index);
      }
      this.fWorkspace.SetModified();
    }

    public override string GetExternalParameterValue(
      string aSection,
      string aName,
      string defaultValue)
    {
      for (int index = 0; index < this.fWorkspace.ExternalParameters.Count; ++index)
      {
        if (StringUtils.SameText(((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Section, aSection) && StringUtils.SameText(((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Name, aName))
          return ((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Value;
      }
      return defaultValue;
    }

    public override void DeleteExternalParameter(string aSection, string aName)
    {
      // Removes only the last matching entry, like the project version, but the workspace is
      // marked modified even when nothing was found.
      for (int index = this.fWorkspace.ExternalParameters.Count - 1; index >= 0; --index)
      {
        if (StringUtils.SameText(((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Section, aSection) && StringUtils.SameText(((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Name, aName))
        {
          this.fWorkspace.ExternalParameters.Delete(index);
          break;
        }
      }
      this.fWorkspace.SetModified();
    }

    public override string GetSectionText(string aSection)
    {
      string sectionText = string.Empty;
      if (!this.SectionExists(aSection))
        return sectionText;
      // Same reverse-order Name=Value lines as the project storage, and an empty string for a
      // missing section.
      for (int index = this.fWorkspace.ExternalParameters.Count - 1; index >= 0; --index)
      {
        if (StringUtils.SameText(((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Section, aSection))
          sectionText = sectionText + ((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Name + "=" + ((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Value + "\r\n";
      }
      return sectionText;
    }

    public override bool SectionExists(string aSection)
    {
      for (int index = this.fWorkspace.ExternalParameters.Count - 1; index >= 0; --index)
      {
        if (StringUtils.SameText(((ExternalParameter) this.fWorkspace.ExternalParameters[index]).Section, aSection))
          return true;
      }
      return false;
    }

    public override string GetFileName() => this.fWorkspace.WorkspaceFullPath();
  }
}
