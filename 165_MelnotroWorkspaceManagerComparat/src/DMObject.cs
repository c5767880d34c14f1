/*
 * Base wrapper for data-model objects. The constructor copies a fixed set of values once;
 * everything else (handles, owner document, members, parameters, PCB and schematic entity details,
 * polyline vertices) is fetched from ObjectIntf on first access and cached in nullable fields.
 * Child wrappers come from the WrapperFactory singleton through its get-or-create calls.
 * Parameters are indexed by name once, ignoring case, to serve FindParameter, FindParameterByName
 * and GetStringParameterValue.
 */
using System;
using System.Collections.Generic;
using Rt_Schematic;
using DXP;
using RT_Workspace;
using RT_PCB;
using static Basic.DotNetHelpers;
using Melnotro.WorkspaceManager.Core;
using rt_basic;

namespace Melnotro.WorkspaceManager.Comparators;

internal class DMObject
{
    private bool used;

    /// <summary>
    /// Null until LongDescriptorString_Upper_ValueId is first read.
    /// </summary>
    private int? longDescriptorStringUpperValueId;

    private string pcbHandle;

    private Document ownerDocument;

    private DMObjectList members;

    private DMObjectList parameters;

    /// <summary>
    /// Maps each parameter name to its first value and a list of later values with the same name;
    /// the list stays null while the name appears only once.
    /// </summary>
    private Dictionary<string, (string, List<string>)> sortedParameters;

    /// <summary>
    /// These nullable caches use null for not yet fetched, so a fetched false or default value is
    /// stored and never re-read.
    /// </summary>
    private bool? hasPcbEntity;

    private RT_PCB.TObjectId? pcbEntityObjectId;

    private string pcbEntityIdentifier;

    private TV6_Layer? pcbEntityLayer;

    private bool? hasSchEntity;

    private Rt_Schematic.TObjectId? schEntityObjectId;

    private bool? schEntityIsPolygonObject;

    private string schEntityIdentifierString;

    private bool? schEntityIsPolyLine;

    private bool? schEntityIsGraphicalObject;

    private List<TLocation> polyLineSchEntityVertices;

    public IDMObject ObjectIntf { get; private set; }

    public bool Used
    {
        get
        {
            return used;
        }
        set
        {
            // Setting always goes through the virtual SetUsed with markSubObjects true; the base
            // only stores the flag, while overrides can act on sub-objects too.
            SetUsed(value, markSubObjects: true);
        }
    }

    public bool IsValidForComparison { get; }

    public TWorkspaceObjectId ObjectKind { get; }

    public string LongDescriptorString { get; }

    /// <summary>
    /// The upper-cased descriptor is turned into an integer string id by the factory once, so
    /// descriptors that differ only in case give the factory the same input string.
    /// </summary>
    public int LongDescriptorString_Upper_ValueId => longDescriptorStringUpperValueId ?? (longDescriptorStringUpperValueId = WrapperFactory.Instance.GetStringId(LongDescriptorString.ToUpper())).GetValueOrDefault();

    public int LocationX { get; }

    public int LocationY { get; }

    public string PcbHandle => pcbHandle ?? (pcbHandle = ObjectIntf.DM_PcbHandle().Unnull());

    public string SchHandle { get; }

    /// <summary>
    /// Members and Parameters build their lists against this, so their first access also resolves
    /// the owner document.
    /// </summary>
    public Document OwnerDocument => ownerDocument ?? (ownerDocument = WrapperFactory.Instance.ConnectiveToDocument(ObjectIntf.DM_OwnerDocument()));

    public DMObjectList Members
    {
        get
        {
            // Built once; members added to or removed from the underlying object afterwards are
            // not reflected.
            if (members == null)
            {
                members = new DMObjectList(OwnerDocument);
                int memberCount = ObjectIntf.MemberCount();
                for (int i = 0; i < memberCount; i++)
                {
                    // Members go through SmartGetOrCreateWrapper, whereas Parameters use
                    // GetOrCreateWrapper.
                    DMObject wrapper = WrapperFactory.Instance.SmartGetOrCreateWrapper(ObjectIntf.GetMemberObject(i));
                    members.Add(wrapper);
                }
            }

            return members;
        }
    }

    public DMObjectList Parameters
    {
        get
        {
            if (parameters == null)
            {
                parameters = new DMObjectList(OwnerDocument);
                int parameterCount = ObjectIntf.DM_ParameterCount();
                for (int i = 0; i < parameterCount; i++)
                {
                    DMObject wrapper = WrapperFactory.Instance.GetOrCreateWrapper(ObjectIntf.DM_Parameters(i));
                    parameters.Add(wrapper);
                }
            }

            return parameters;
        }
    }

    private Dictionary<string, (string, List<string>)> SortedParameters
    {
        get
        {
            // Built once from Parameters with a case-insensitive comparer. Example: parameters
            // Value=10k, value=22k, Tol=5% give Value mapped to ("10k", ["22k"]) and Tol mapped to
            // ("5%", null).
            if (sortedParameters == null)
            {
                sortedParameters = new Dictionary<string, (string, List<string>)>(StringComparer.OrdinalIgnoreCase);
                int i = 0;
                for (int count = Parameters.Count; i < count; i++)
                {
                    // The cast throws if a parameter wrapper is not a Parameter.
                    Parameter parameter = (Parameter)Parameters[i];
                    string name = parameter.Name;
                    if (sortedParameters.TryGetValue(name, out var value))
                    {
                        // The tuple from TryGetValue is a copy, so the new list must be written
                        // back into the dictionary; later Adds then reach the stored list through
                        // the shared reference.
                        if (value.Item2 == null)
                        {
                            value.Item2 = new List<string>();
                            sortedParameters[name] = value;
                        }

                        value.Item2.Add(parameter.Value);
                    }
                    else
                    {
                        if (!sortedParameters.ContainsKey(name)) sortedParameters.Add(name, (parameter.Value, null));
                    }
                }
            }

            return sortedParameters;
        }
    }

    public bool HasPcbEntity => hasPcbEntity ?? (hasPcbEntity = ObjectIntf.HasPcbEntity()).GetValueOrDefault();

    public RT_PCB.TObjectId PcbEntity_ObjectId => pcbEntityObjectId ?? (pcbEntityObjectId = ObjectIntf.PcbEntity_ObjectId()).GetValueOrDefault();

    public string PcbEntity_Identifier => pcbEntityIdentifier ?? (pcbEntityIdentifier = ObjectIntf.PcbEntity_Identifier().Unnull()) ?? "";

    public TV6_Layer PcbEntity_Layer => pcbEntityLayer ?? (pcbEntityLayer = ObjectIntf.PcbEntity_Layer()).GetValueOrDefault();

    public bool HasSchEntity => hasSchEntity ?? (hasSchEntity = ObjectIntf.HasSchEntity()).GetValueOrDefault();

    public Rt_Schematic.TObjectId SchEntity_ObjectId => schEntityObjectId ?? (schEntityObjectId = ObjectIntf.SchEntity_ObjectId()).GetValueOrDefault();

    public bool SchEntity_IsPolygonObject => schEntityIsPolygonObject ?? (schEntityIsPolygonObject = ObjectIntf.SchEntity_IsPolygonObject()).GetValueOrDefault();

    public string SchEntity_IdentifierString => schEntityIdentifierString ?? (schEntityIdentifierString = ObjectIntf.SchEntity_IdentifierString().Unnull());

    public bool SchEntity_IsPolyLine => schEntityIsPolyLine ?? (schEntityIsPolyLine = ObjectIntf.SchEntity_IsPolyLine()).GetValueOrDefault();

    public bool SchEntity_IsGraphicalObject => schEntityIsGraphicalObject ?? (schEntityIsGraphicalObject = ObjectIntf.SchEntity_IsGraphicalObject()).GetValueOrDefault();

    public List<TLocation> PolyLineSchEntity_Vertices
    {
        get
        {
            // Read vertex by vertex once; a count of zero leaves an empty list that is still
            // cached.
            if (polyLineSchEntityVertices == null)
            {
                polyLineSchEntityVertices = new List<TLocation>();
                int vertexCount = ObjectIntf.PolyLineSchEntity_VerticesCount();
                for (int i = 0; i < vertexCount; i++)
                {
                    polyLineSchEntityVertices.Add(ObjectIntf.PolyLineSchEntity_Vertex(i));
                }
            }

            return polyLineSchEntityVertices;
        }
    }

    public DMObject(IDMObject dmObject)
    {
        // Assigned first because the IsValidForComparison call on the next line reads through
        // ObjectIntf.
        ObjectIntf = dmObject;
        used = false;
        IsValidForComparison = ObjectIntf.IsValidForComparison();
        ObjectKind = dmObject.DM_ObjectKind();
        LongDescriptorString = dmObject.DM_LongDescriptorString().Unnull();
        LocationX = dmObject.DM_LocationX();
        LocationY = dmObject.DM_LocationY();
        SchHandle = dmObject.DM_SchHandle().Unnull();
    }

    public virtual void SetUsed(bool value, bool markSubObjects)
    {
        // markSubObjects is ignored at this level.
        used = value;
    }

    public bool FindParameter(string name, string value)
    {
        // The name is matched ignoring case, then the value is compared with SameText against the
        // first value and after that against each duplicate, returning true on the first hit.
        // Example: with Value mapped to ("10k", ["22k"]), searching Value for 22k fails the first
        // check and succeeds in the loop.
        if (SortedParameters.TryGetValue(name, out var storedValues))
        {
            if (storedValues.Item1.SameText(value))
            {
                return true;
            }

            if (storedValues.Item2 != null)
            {
                int i = 0;
                for (int count = storedValues.Item2.Count; i < count; i++)
                {
                    if (storedValues.Item2[i].SameText(value))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    public bool FindParameterByName(string name)
    {
        // Every name seen at least once is a key, so this ignores case and duplicates.
        return SortedParameters.ContainsKey(name);
    }

    public string GetStringParameterValue(string name)
    {
        // For a repeated name only the first value is returned; an unknown name gives
        // string.Empty.
        if (SortedParameters.TryGetValue(name, out var value))
        {
            return value.Item1;
        }

        return string.Empty;
    }
}
