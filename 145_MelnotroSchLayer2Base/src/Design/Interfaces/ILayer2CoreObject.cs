namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

/// <summary>
/// An object of the second layer's model (document, part, pin, connection, junction), kept by
/// its id in the model and in the edit handler's changes.
/// </summary>
public interface ILayer2CoreObject : Melnotro.Sch.Interfaces.Design.ICoreObject
{
}
