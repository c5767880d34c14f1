/*
 * One row of the violations list: the violation text, its type and the reference designator
 * involved, all held as text.
 */
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using System;
using System.ComponentModel;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class ListOfViolations : IListOfViolations
    {
        [DisplayName("Violation")]
        public string Violation { get; set; }

        [DisplayName("Violation Type")]
        public string ViolationType { get; set; }

        [DisplayName("Ref Des")]
        public string RefDes { get; set; }
    }
}
