/*
 * String-to-string annotation map whose keys ignore case. The constructor is private, so instances
 * come only from Create, which can seed the map from an optional dictionary. Passing no
 * dictionary, or null, gives an empty map.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model;

public class AnnotationAttributesDictionary: AnnotationDictionary<string, string>
{
    /// <summary>
    /// Keys such as "Color" and "color" hit the same entry. UnionWith skips a null source, which is
    /// what lets Create() pass null.
    /// </summary>
    private AnnotationAttributesDictionary(IDictionary<string, string> properties) : base(StringComparer.OrdinalIgnoreCase)
    {
        UnionWith(properties);
    }

    public static AnnotationAttributesDictionary Create() => Create(null);

    public static AnnotationAttributesDictionary Create(IDictionary<string, string> properties) => new(properties);
}
