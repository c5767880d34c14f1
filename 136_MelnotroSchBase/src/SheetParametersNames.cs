/*
 * Name keys for 27 sheet parameters, kept in alphabetical order of constant name. They cover
 * address lines, approval and authorship, company and organization, dates and times, document and
 * project identity, revision, sheet numbering, title and rule. Every stored string matches its
 * constant name except one.
 */
namespace Melnotro.Sch.Base;

public static class SheetParametersNames
{
    public const string Address1 = "Address1";
    public const string Address2 = "Address2";
    public const string Address3 = "Address3";
    public const string Address4 = "Address4";
    /// <summary>
    /// The only key whose string differs from its constant name, because it adds an underscore.
    /// </summary>
    public const string ApplicationBuildNumber = "Application_BuildNumber";
    public const string ApprovedBy = "ApprovedBy";
    public const string Author = "Author";
    public const string CheckedBy = "CheckedBy";
    public const string CompanyName = "CompanyName";
    public const string CurrentDate = "CurrentDate";
    public const string CurrentTime = "CurrentTime";
    public const string Date = "Date";
    public const string DocumentFullPathAndName = "DocumentFullPathAndName";
    public const string DocumentName = "DocumentName";
    public const string DocumentNumber = "DocumentNumber";
    public const string DrawnBy = "DrawnBy";
    public const string Engineer = "Engineer";
    public const string ImagePath = "ImagePath";
    public const string ModifiedDate = "ModifiedDate";
    public const string Organization = "Organization";
    public const string ProjectName = "ProjectName";
    public const string Revision = "Revision";
    /// <summary>
    /// Same "Rule" string as in PartParametersNames and ParameterSetBaseParameterTypes.
    /// </summary>
    public const string Rule = "Rule";
    public const string SheetNumber = "SheetNumber";
    public const string SheetTotal = "SheetTotal";
    public const string Time = "Time";
    public const string Title = "Title";
}
