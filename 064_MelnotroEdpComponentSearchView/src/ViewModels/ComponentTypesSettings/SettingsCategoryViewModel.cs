using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentTypesSettings
{
    /// <summary>Checks a component type's name; false with the message when it is refused.</summary>
    public delegate bool CategoryNameValidator(SettingsCategoryViewModel category, out string errorMessage);

    /// <summary>
    /// A component type (a server category) in the settings tree: its name, parent, the templates
    /// associated with it and its sub-types; hidden when it does not match the search text.
    /// </summary>
    public class SettingsCategoryViewModel : BaseDisplayViewModel
    {
        private readonly CategoryNameValidator validator;
        private bool isVisible = true;

        public SettingsCategoryViewModel(CategoryTagInfo info, CategoryNameValidator validator)
            : base(info.Guid, info.Value)
        {
            Info = info;
            this.validator = validator;
            ParentGuid = info.ParentGuid ?? string.Empty;
            Templates = new SettingsCategoryTemplatesViewModel(this, TemplatesProvider.AllTemplatesInfo);
            SubCategories = new ObservableCollectionEx<SettingsCategoryViewModel>(
                info.SubValues.Select(s => new SettingsCategoryViewModel(s, validator)));
        }

        public CategoryTagInfo Info { get; }

        public string ParentGuid { get; private set; }

        public string Path => Info.Path;

        public SettingsCategoryTemplatesViewModel Templates { get; }

        public ObservableCollectionEx<SettingsCategoryViewModel> SubCategories { get; }

        public bool IsVisible
        {
            get => isVisible;
            set => Set(ref isVisible, value);
        }

        /// <summary>The name holds the (upper-case) search text; an empty text matches all.</summary>
        public bool IsMatch(string upperSearchText)
            => string.IsNullOrEmpty(upperSearchText) || (DisplayValue ?? string.Empty).ToUpper().Contains(upperSearchText);

        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;
            return validator == null || validator(this, out errorMessage);
        }

        /// <summary>Moves the type under another parent; an empty guid makes it top level.</summary>
        public void SetNewParent(string parentGuid)
        {
            ParentGuid = parentGuid ?? string.Empty;
            Info.ParentGuid = ParentGuid;
            OnPropertyChanged(nameof(ParentGuid));
        }

        /// <summary>The server's category of this type as it now stands, its sub-types included.</summary>
        public CategoryTagInfo ToCategoryTagInfo() => new CategoryTagInfo(Info.Path, Guid, DisplayValue, ParentGuid,
            Templates.SelectedTemplateIds.ToList(), SubCategories.Select(s => s.ToCategoryTagInfo()).ToList())
        {
            NeedToUpdateTemplates = Info.NeedToUpdateTemplates
        };

        public IEnumerable<SettingsCategoryViewModel> GetFlatList()
            => new[] { this }.Concat(SubCategories.SelectMany(s => s.GetFlatList()));
    }
}
