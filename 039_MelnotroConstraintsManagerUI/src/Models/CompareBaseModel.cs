/*
 * Models a tree for showing compared items. Groups hold child nodes, and leaf models hold one
 * value per compared source. Each value carries a flag that marks whether it differs. The name
 * sits on the shared base, so groups and leaves can share one Children list.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.UI.Models
{
    public class CompareBaseModel
    {
        public CompareBaseModel(string name)
        {
            Name = name;
        }

        #region Properties

        public string Name { get; }

        #endregion
    }

    public class CompareGroupModel : CompareBaseModel
    {
        public CompareGroupModel(string name) : base(name)
        {
            Children = new List<CompareBaseModel>();
        }

        #region Properties

        public List<CompareBaseModel> Children { get; set; }

        #endregion
    }

    public class CompareModel : CompareBaseModel
    {
        public CompareModel(string name, IList<CompareValueModel> values, bool isNormal = true) : base(name)
        {
            // The caller's list is stored by reference without copying, so later changes to it
            // show through Values.
            Values = values;
            IsNormal = isNormal;
        }

        /// <summary>
        /// With this constructor IsNormal keeps the bool default of false, while the other
        /// constructor defaults it to true.
        /// </summary>
        public CompareModel(string name) : base(name)
        {
            Values = new List<CompareValueModel>();
        }

        #region Properties

        public bool IsNormal { get; }

        public IList<CompareValueModel> Values { get; }

        #endregion
    }

    public class CompareValueModel
    {
        public CompareValueModel(object value, bool isDifferent)
        {
            Value = value;
            IsDifferent = isDifferent;
        }

        #region Properties

        public object Value { get; }

        /// <summary>
        /// Unlike Value, this flag has a setter, so it can be updated after the value is built.
        /// </summary>
        public bool IsDifferent { get; set; }

        #endregion

        public override string ToString()
        {
            // A null Value shows as an empty string, not the text "null".
            return Value?.ToString() ?? string.Empty;
        }
    }
}
