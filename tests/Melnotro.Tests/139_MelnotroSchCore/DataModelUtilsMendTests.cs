/*
 * Checks the text DataModelUtils gives for the difference between two clearance matrices. The
 * matrices are host objects that answer only the scope count and the scope at an index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Utils;
using Melnotro.Tests.GalroZo;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.SchCore
{
    public class DataModelUtilsMendTests
    {
        /// <summary>
        /// Each scope answers DM_Name with its name, and DM_Scope casts its first argument to an
        /// index into the scope list.
        /// </summary>
        private static IClearancesMatrix Matrix(params string[] scopeNames)
        {
            var scopes = scopeNames.Select(name => HostObject.Of<IClearancesMatrixScope>(
                new Dictionary<string, Func<object[], object>> { ["DM_Name"] = a => name })).ToList();
            return HostObject.Of<IClearancesMatrix>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ScopesCount"] = a => scopes.Count,
                ["DM_Scope"] = a => scopes[(int)a[0]],
            });
        }

        [Fact]
        public void A_removed_scope_is_the_only_change_told_whatever_the_names_punctuation()
        {
            var changes = DataModelUtils.Instance.DescribeClearanceMatrixChanges(Matrix("A_", "AB"), Matrix("AB"));

            Assert.Equal("Remove 'A_' scope", changes);
        }
    }
}
