using Melnotro.Dxp.Interfaces;
using RT_Comparison.Interfaces;
using Melnotro.Edp.Interfaces;
using Newtonsoft.Json;
using System.Runtime.InteropServices;

namespace Melnotro.Implementation.PcbObjectModel;
/// <summary>
/// Base class for all objects from PCB document object model
/// </summary>
internal class CMP_Object : ICMP_Object
{
    /// <summary>
    /// Excluded from JSON because the parent links back to its children, which would make the
    /// serializer recurse.
    /// </summary>
    [JsonIgnore]
    public ICMP_Object ParentObject { get; internal set; }
    
    public string Handle { get; set; }
    /// <summary>
    /// A raw pointer has no meaning outside this process, so it is left out of JSON.
    /// </summary>
    [JsonIgnore]
    public IntPtr Tag { get; set; }
    /// <summary>
    /// Each subclass overrides this so serialized output records the concrete kind.
    /// </summary>
    public virtual string ObjectKind { get; } = "Unknown";
    /// <summary>
    /// Newtonsoft.Json calls ShouldSerialize{Name} by convention; returning true keeps the
    /// read-only kind in the output.
    /// </summary>
    public virtual Boolean ShouldSerializeObjectKind()
    {
        return true;
    }
    #region IObject Members
    #region IObjectHandle Members
    /// <summary>
    /// Retrieves the unique identifier for the given object
    /// </summary>
    /// <returns>The unique identifier for the given object</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetHandle()
    {
        return this.Handle;
    }
    /// <summary>
    /// Sets the unique identifier identifier for the given object
    /// </summary>
    /// <param name="argValue">The unique identifier identifier</param>
    public void SetHandle([MarshalAs(UnmanagedType.BStr)]string argValue)
    {
        this.Handle = argValue;
    }
    #endregion
    #region IObjectKind Members
    /// <summary>
    /// Retrieves the kind for the given object
    /// </summary>
    /// <returns>The kind for the given object</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetObjectKind()
    {
        return this.ObjectKind;
    }
    #endregion
    #region IObjectParentObject Members
    /// <summary>
    /// Retrieves parent object
    /// </summary>
    /// <returns>ParentObject</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    public ICMP_Object GetParentObject()
    {
        return this.ParentObject;
    }
    #endregion
    #region IObjectTag Members
    /// <summary>
    /// Retrieves the tag of the given object
    /// </summary>
    /// <returns>The tag of the given object</returns>
    public IntPtr GetTag()
    {
        return this.Tag;
    }
    /// <summary>
    /// Sets the tag for the given object
    /// </summary>
    /// <param name="argValue">The tag</param>
    public void SetTag(IntPtr argValue)
    {
        this.Tag = argValue;
    }
    #endregion
    #endregion //IObject Members
    #region IObjectParentObject_Writable Members
    /// <summary>
    /// Sets parent object
    /// </summary>
    /// <param name="argValue">Parent object</param>
    public void SetParentObject([In,MarshalAs(UnmanagedType.Interface)]ICMP_Object argValue)
    {
        this.ParentObject = argValue;
    }
    #endregion //IObjectParentObject_Writable
    #region IObjectExtensions Members
    /// <summary>
    /// Returns top parent or itself object
    /// </summary>
    /// <returns>Top parent or itself</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    public ICMP_Object GetTopParent()
    {
        // Recursion ends at the first object with no parent; a cycle in parent links would never
        // end.
        if (this.ParentObject != null)
        {
            return this.ParentObject.GetTopParent();
        }
        else
        {
            return this;
        }
    }
    #endregion
    #region IObjectClone Members
    /// <summary>
    /// Creates new instance of object
    /// </summary>
    /// <returns>New instance</returns>
    protected virtual CMP_Object CreateNewObject()
    {
        // Subclasses that support Clone must override this; otherwise Clone throws
        // NotSupportedException.
        throw new NotSupportedException();
    }
    /// <summary>
    /// Copy object content
    /// </summary>
    /// <param name="srcObject">Object for source</param>
    protected virtual void CopyFromInternal(ICMP_Object srcObject)
    {
        // The tag pointer is copied as a value, so clone and source point to the same native data.
        this.Tag = srcObject.GetTag();
        this.Handle = srcObject.GetHandle();
    }
    /// <summary>
    /// Returns clone of self
    /// </summary>
    /// <returns>Clone</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    public ICMP_Object Clone()
    {
        // The concrete type comes from the override, then content is copied into the new object.
        var newObject = this.CreateNewObject();
        // ParentObject is not copied, so a clone starts without a parent until one is set.
        newObject.CopyFromInternal(this);
        return newObject;
    }
    /// <summary>
    /// Copy contents from given object
    /// </summary>
    /// <param name="argSourceObject">Source object</param>
    public void CopyFrom([In,MarshalAs(UnmanagedType.Interface)] ICMP_Object argSourceObject)
    {
        // Overwrites Tag and Handle in place; subclasses add their own fields through the
        // override.
        this.CopyFromInternal(argSourceObject);
    }
    #endregion
}
