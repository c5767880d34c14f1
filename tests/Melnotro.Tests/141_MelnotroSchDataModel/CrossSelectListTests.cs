/*
 * Fills one cross-select list with parts, pins and an unknown kind, then reads the counts and
 * selection states back.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils.CrossSelect;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// The list a cross-select notification fills: parts, pins and nets by designator.
    /// </summary>
    public class CrossSelectListTests
    {
        [Fact]
        public void Designators_are_kept_per_kind_ignoring_case_and_the_last_state_wins()
        {
            var list = new SchCrossSelectList();
            list.AddItem("Part", "U1", true);
            list.AddItem("pin", "U1-3", false);
            list.AddItem("Pin", "u1-3", true);
            list.AddItem("Board", "X1", true);

            Assert.Equal(1, list.GetPartCount());
            Assert.Equal(1, list.GetPinCount());
            // Traced: there is one part, U1. The two pin entries fold into one, because
            // "pin"/"Pin" and "U1-3"/"u1-3" match and the later state, true, is kept. Board is not
            // a counted kind, so the total is 2.
            Assert.Equal(2, list.GetTotalCount());
            Assert.True(list.ItemSelected("Pin", "U1-3"));
            Assert.False(list.DesignatorExists("Part", "U1-3"));
            Assert.False(list.ItemSelected("Board", "X1"));
        }
    }
}
