/*
 * Case-insensitive map from property names to typed property models. Instances come only from
 * Create, which can seed the map from an optional dictionary. A null seed gives an empty map.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model;

public class AnnotationPropertiesDictionary: AnnotationDictionary<string, PropertyModel>
{
    /// <summary>
    /// UnionWith ignores null, and keys that differ only in case keep the first value given.
    /// </summary>
    private AnnotationPropertiesDictionary(IDictionary<string, PropertyModel> properties) : base(StringComparer.OrdinalIgnoreCase)
    {
        UnionWith(properties);
    }
    
    public static AnnotationPropertiesDictionary Create() => Create(null);

    public static AnnotationPropertiesDictionary Create(IDictionary<string, PropertyModel> properties) => new(properties);
}
