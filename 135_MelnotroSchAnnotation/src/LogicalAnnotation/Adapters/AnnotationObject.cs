using System;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;

/// <summary>
/// Annotation object base class
/// </summary>
public abstract class AnnotationObject
{
    private readonly IDDMAnnotationObject annotationObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="annotationObject"> Dispatch dependent model object</param>
    /// <exception cref="ArgumentNullException"> Throw null exception when annotation is null</exception>
    public AnnotationObject(IDDMAnnotationObject annotationObject)
    {
        // A null argument throws here, so every derived adapter holds a non-null model object.
        var param = annotationObject;
        if (annotationObject == null)
        {
            throw new ArgumentNullException("annotationObject", $"Null annotationObject in {this.GetType().ToString()}");
        }

        this.annotationObject = param;
    }

    /// <summary>
    /// Get sch handle
    /// </summary>
    public string SchHandle
    {
        get { return this.annotationObject.GetSchHandle(); }
    }

    /// <summary>
    /// Define Part id is locked or not
    /// </summary>
    public bool PartIdLocked
    {
        get { return this.annotationObject.IsPartIdLocked(); }
    }

    /// <summary>
    /// Define Designator is locked or not
    /// </summary>
    public bool DesignatorLocked
    {
        get { return this.annotationObject.IsDesignatorLocked(); }
    }

    /// <summary>
    /// Get maximun part count
    /// </summary>
    public virtual int MaxPartCount
    {
        // The default is one part per package. Derived types raise it for multi-part packages.
        get { return 1; }
    }

    /// <summary>
    /// Get old designator
    /// </summary>
    public string OldDesignator
    {
        get { return this.annotationObject.GetOldDesignator(); }
    }

    /// <summary>
    /// Get and apply new designator
    /// </summary>
    public string NewDesignator
    {
        get
        {
            // A null from the model becomes an empty string, so callers can call Contains and
            // Split on it safely.
            var newDesignator = this.annotationObject.GetNewDesignator();
            if (newDesignator != null)
            {
                return newDesignator;
            }

            return string.Empty;
        }
        set { this.annotationObject.SetNewDesignator(value); }
    }

    /// <summary>
    /// Get and apply new part id
    /// </summary>
    public int NewPartId
    {
        get { return this.annotationObject.GetNewPartId(); }
        set { this.annotationObject.SetNewPartId(value); }
    }

    /// <summary>
    /// Define inferred annotation object or not
    /// </summary>
    public abstract bool IsInferredObject { get; }

    /// <summary>
    /// Define location X of annotation object
    /// </summary>
    public abstract int LocationX { get; }

    /// <summary>
    /// Define location Y of annotation object
    /// </summary>
    public abstract int LocationY { get; }

    /// <summary>
    /// Define designator location X of annotation object
    /// </summary>
    public abstract int DesignatorLocationX { get; }

    /// <summary>
    /// Define designator location Y of annotation object
    /// </summary>
    public abstract int DesignatorLocationY { get; }

    /// <summary>
    /// Define band id of annotation object
    /// </summary>
    public virtual int BandId { get; set; }

    /// <summary>
    /// Get parameter by name for annotation object
    /// </summary>
    /// <param name="parameterName"> Parameter name</param>
    /// <returns> Parameter object</returns>
    public virtual IParameter? GetParameterByName(string parameterName)
    {
        return null;
    }
}
