/*
 * Base for typed property values, carrying a fixed type tag and the string used when the value is
 * written back. The static factories build each concrete kind from raw strings or allowed values.
 * CreateStatus derives a display name from a camel-case key. CreateNumber returns null when the
 * input is not an integer. Subclasses override UpdateValueString to send an id or raw value, and
 * DateTimePropertyModel, NumberPropertyModel and the multiselect types keep the empty default.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melnotro.Comments.Contracts.Model;

public abstract class PropertyModel
{
    /// <summary>
    /// Matches a lowercase letter directly followed by an uppercase one, so a space can go between
    /// the two.
    /// </summary>
    private static readonly Regex splitWordsRx = new(@"([a-z])([A-Z])", RegexOptions.Compiled);

    public static TextPropertyModel CreateText(string text) => new()
    {
        Value = text
    };

    public static DocumentPropertyModel CreateDocument(string text)
    {
        var document = new DocumentPropertyModel();
        document.Content.Add(ContentBlockModel.CreateParagraph(text));
        return document;
    }
    
    public static UserPropertyModel CreateUser(string userId) => new()
    {
        User = new UserProfileInfo { UserID = userId }
    };

    public static PropertyModel CreateIssueLink(string issueKey) => new IssueLinkPropertyModel() { Key = issueKey };

    public static StatusPropertyModel CreateStatus(string statusKey) =>
        CreateStatus(splitWordsRx.Replace(statusKey, "$1 $2"), statusKey);

    public static StatusPropertyModel CreateStatus(string statusName, string statusKey) => new()
    {
        Text = statusName, Id = statusKey
    };
        
    /// <summary>
    /// From a raw string, the same text serves as both id and label.
    /// </summary>
    public static SelectValueModel CreateSelectValue(string valueString) => new()
    {
        Id = valueString,
        Text = valueString
    };
        
    public static SelectOptionModel CreateSelectOption(string valueString) => new()
    {
        Id = valueString,
        Text = valueString
    };
        
    /// <summary>
    /// Copies only Id and Text. Name, icon, order and extra details are dropped.
    /// </summary>
    public static SelectValueModel CreateSelectValue(AllowedValueModel value) => new()
    {
        Id = value.Id,
        Text = value.Text
    };
        
    public static SelectOptionModel CreateSelectOption(AllowedValueModel value) => new()
    {
        Id = value.Id,
        Text = value.Text
    };

    /// <summary>
    /// Creates a single-choice property whose only option is the chosen value itself.
    /// </summary>
    public static SelectPropertyModel CreateSelect(string valueString) => new()
    {
        Value = CreateSelectValue(valueString),
        Options = new() { CreateSelectOption(valueString) }
    };

    /// <summary>
    /// Accepts integers only. "42" gives a NumberPropertyModel holding 42.0, while "3.5", "abc" or
    /// null give null. Callers must therefore handle a null result.
    /// </summary>
    public static PropertyModel CreateNumber(string value)
    {
        if (int.TryParse(value, out var number))
        {
            return new NumberPropertyModel
            {
                Value = number
            };
        }

        return null;
    }

    /// <summary>
    /// Options come from every allowed item and Values from the selected ones, each mapped by id
    /// and text and kept in input order.
    /// </summary>
    public static PropertyModel CreateMultiselect(
        System.Collections.Generic.IEnumerable<AllowedValueModel> items, 
        System.Collections.Generic.IEnumerable<AllowedValueModel> selectedItems
        ) => new MultiselectPropertyModel()
    {
        Options = items.Select(CreateSelectOption).ToList(),
        Values = selectedItems.Select(CreateSelectValue).ToList()
    };
        
    public static PropertyModel CreateCheckboxMultiselect(
        System.Collections.Generic.IEnumerable<AllowedValueModel> items, 
        System.Collections.Generic.IEnumerable<AllowedValueModel> selectedItems
        ) => new MultiselectCheckboxPropertyModel()
    {
        Options = items.Select(CreateSelectOption).ToList(),
        Values = selectedItems.Select(CreateSelectValue).ToList()
    };
    
    public PropertyModel(PropertyType propertyType)
    {
        PropertyType = propertyType;
    }
    
    public PropertyType PropertyType { get; }
    /// <summary>
    /// Defaults to an empty string. Text, select, status, issue-link and user properties override
    /// it with their id or raw value.
    /// </summary>
    public virtual string UpdateValueString { get; } = string.Empty;
}
