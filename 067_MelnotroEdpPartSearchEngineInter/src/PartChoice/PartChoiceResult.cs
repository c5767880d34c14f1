/*
 * Carries the list of part choices a manager returns.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice
{
    public class PartChoiceResult
    {
        public IList<PartChoice> PartChoices { get; set; }
    }
}
