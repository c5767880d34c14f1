/*
 * Wraps one named library expression for the scope dialogs. Name and Expression are edited on
 * copies taken at construction and reach the wrapped data only when ApplyChanges copies them back.
 * IsDefault and Used choose the group label, with default taking precedence over used. Equality
 * and hashing follow the wrapped data, so two wrappers of the same data are equal, which the Union
 * and Contains calls in the dialogs rely on.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.ScopeExpressions
{
    public class ScopeExpressionViewModel : ViewModelBase
    {
        private string name;

        private string expression;

        private bool used;        
                
        public ScopeExpressionViewModel(IExpressionScopeData data) : base(undoManager: null)
        {
            Data = data;

            name = data.Name;
            expression = data.Expression;
        }

        public IExpressionScopeData Data { get; }

        public string Group
        {
            get => IsDefault ? Resources.ScopesLibrary_GroupName_Default : Used ? Resources.ScopesLibrary_GroupName_Used : Resources.ScopesLibrary_GroupName_NotUsed;
        }

        public string Name
        {
            get => name;
            // The only code in this class that touches IsChanged sets it to true; nothing here
            // resets it.
            set => SetAndRun(ref name, value, () => IsChanged = true); 
        }

        public string Expression
        {
            get => expression;
            set => SetAndRun(ref expression, value, () => IsChanged = true);
        }

        public bool Used
        {
            get => used;
            // Group depends on Used, so it is announced again.
            set => SetAndRun(ref used, value, () => OnPropertyChanged(nameof(Group)));
        }

        public bool IsDefault => Data.IsDefault;

        public bool IsChanged { get; set; }

        public void ApplyChanges()
        {
            Data.Name = Name;
            Data.Expression = Expression;
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ScopeExpressionViewModel);
        }

        private bool Equals(ScopeExpressionViewModel other)
        {
            return other != null && Equals(Data, other.Data);
        }

        public override int GetHashCode()
        {
            // Returns 0 when Data is null, matching Equals, which compares the data objects.
            return Data != null ? Data.GetHashCode() : 0;
        }
    }
}
