/*
 * Wraps a settings repository and forwards every call to it. After ToggleUnitSystem,
 * ChangeUnitSystem and GetBoardUnits it also sends a DocumentDataChangedMessage. Those three set
 * isNotificationSuspended around the inner call and clear it in finally before notifying, so the
 * message goes out whether the call returns true or false, or throws. Unit lookups, display flags
 * and precisions pass through with no message.
 */
using System.Runtime.CompilerServices;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Messages.Document;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

internal class DocumentModificationDecoratorSettingsRepository : ISettingsRepository
{
    private readonly IMessenger messenger;
    private readonly ISettingsRepository repository;

    private bool isNotificationSuspended;

    public DocumentModificationDecoratorSettingsRepository(ISettingsRepository repository, IMessenger messenger)
    {
        this.messenger = messenger;
        this.repository = repository;
    }

    public string GetUnitSystemDesignator()
    {
        return repository.GetUnitSystemDesignator();
    }

    public string GetUnitDesignator(UnitSystem? unitSystem)
    {
        return repository.GetUnitDesignator(unitSystem);
    }

    public string GetUnitDesignatorByIndex(int index)
    {
        return repository.GetUnitDesignatorByIndex(index);
    }

    public IReadOnlyDictionary<string, object> GetMeasurementUnitsStates()
    {
        return repository.GetMeasurementUnitsStates();
    }

    public UnitSystem GetCurrentUnitSystem()
    {
        return repository.GetCurrentUnitSystem();
    }

    public bool GetShowDefaultValues()
    {
        return repository.GetShowDefaultValues();
    }

    public bool GetShowOnlyObjectsCustomValues()
    {
        return repository.GetShowOnlyObjectsCustomValues();
    }

    /// <summary>
    /// Changing the show-default or custom-value flags sends no change message from this wrapper.
    /// </summary>
    public void SetShowDefaultValues(bool value)
    {
        repository.SetShowDefaultValues( value );
    }

    public void SetShowOnlyObjectsCustomValues(bool value)
    {
        repository.SetShowOnlyObjectsCustomValues( value );
    }

    /// <summary>
    /// The message is sent whatever bool comes back, so a toggle that changes nothing still sends
    /// isModified true.
    /// </summary>
    public bool ToggleUnitSystem(string designator)
    {
        isNotificationSuspended = true;
        try
        {
            return repository.ToggleUnitSystem(designator);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public bool ChangeUnitSystem(UnitSystem unitSystem)
    {
        isNotificationSuspended = true;
        try
        {
            return repository.ChangeUnitSystem(unitSystem);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Although this only reads the board units, a change message is sent after the value is
    /// returned.
    /// </summary>
    public UnitSystem GetBoardUnits()
    {
        isNotificationSuspended = true;
        try
        {
            return repository.GetBoardUnits();
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Precision changes are forwarded with no message.
    /// </summary>
    public void SetPrecisions(Melnotro.Data.Dimensional.DimPreferences dimPreferences)
    {
        repository.SetPrecisions(dimPreferences);
    }

    /// <summary>
    /// methodName comes from CallerMemberName and is not used in the message, and the sender is
    /// this wrapper.
    /// </summary>
    private void SetDocumentModified(bool isModified = true, [CallerMemberName] string methodName = null)

    {
        if (isNotificationSuspended)
            return;

        messenger.Send(new DocumentDataChangedMessage(this, isModified));
    }
}
