using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Interfaces.Validation
{
    /// <summary>
    /// The report level of a connection between two kinds of pins, ports and sheet entries.
    /// </summary>
    public interface IERCConnectionMatrix
    {
        TErrorLevel ErrorLevel(TConnectionCode row, TConnectionCode col);
        void SetErrorLevel(TConnectionCode row, TConnectionCode col, TErrorLevel argErrorLevel);
        void ParseFromStrings(List<string> connectionMatrixLines);
    }
}
