/*
 * Stores one error level for each pair of connection codes in a square grid sized by the number of
 * TConnectionCode values. The grid is filled cell by cell through SetErrorLevel or all at once
 * from text lines by ParseFromStrings, then read back with ErrorLevel. The copy constructor clones
 * both the grid and the code list, so the copy can change without affecting its source.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Interfaces.Validation;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Layer2Base.Validation;

public class ERCConnectionMatrix : IERCConnectionMatrix
{
    /// <summary>
    /// Both accessors index this as [col, row], while ParseFromStrings writes [line, character], so
    /// line i of the text fills the first index.
    /// </summary>
    private readonly TErrorLevel[,] ercConnectionMatrix;
    /// <summary>
    /// The numeric value of each TConnectionCode, used by ParseFromStrings as both a line position
    /// and a character position.
    /// </summary>
    private readonly List<int> connectionCodes =
           System.Enum.GetValues(typeof(TConnectionCode)).Cast<int>().ToList();

    public ERCConnectionMatrix()
    {
        int pinConnectionCnt = System.Enum.GetValues(typeof (TConnectionCode)).Length;
        ercConnectionMatrix = new TErrorLevel[pinConnectionCnt, pinConnectionCnt];
    }

    public ERCConnectionMatrix(ERCConnectionMatrix other)
    {
        // Cloning an array of enum values copies every cell, so later SetErrorLevel calls on
        // either matrix stay separate.
        ercConnectionMatrix = (TErrorLevel[,])other.ercConnectionMatrix.Clone();
        connectionCodes = new List<int>(other.connectionCodes);
    }

    /// <summary>
    /// Returns the TErrorLevel of the given matrix coordinates.
    /// </summary>
    /// <param name="row">The y coordinate of the matrix.</param>
    /// <param name="col">The x coordinate of the matrix.</param>
    public TErrorLevel ErrorLevel(TConnectionCode row, TConnectionCode col)
    {
        return ercConnectionMatrix[(int)col, (int)row];
    }

    public void SetErrorLevel(TConnectionCode row, TConnectionCode col, TErrorLevel argErrorLevel)
    {
        ercConnectionMatrix[(int)col, (int)row] = argErrorLevel;
    }

    /// <summary>
    /// A missing line or a too-short line counts as 'N', so an empty list sets every cell to
    /// no-report. If the codes include 0 and 1, a first line "WE" sets [0,0] to warning and [0,1]
    /// to error.
    /// </summary>
    public void ParseFromStrings(List<string> connectionMatrixLines)
    {
        foreach (int i in connectionCodes)
        {
            var current = string.Empty;
            if (connectionMatrixLines.Count > i )
            {
                current = connectionMatrixLines[i ];
            }

            foreach (int j in connectionCodes)
            {
                char ch = 'N';
                if (current.Length > j )
                {
                    ch = current[j];
                }
                // Any character other than N, W, E or F matches no case and leaves the cell's
                // earlier value unchanged.
                switch (ch)
                {
                    case 'N':
                        ercConnectionMatrix[i, j] = TErrorLevel.eErrorLevelNoReport;
                        break;
                    case 'W':
                        ercConnectionMatrix[i, j] = TErrorLevel.eErrorLevelWarning;
                        break;
                    case 'E':
                        ercConnectionMatrix[i, j] = TErrorLevel.eErrorLevelError;
                        break;
                    case 'F':
                        ercConnectionMatrix[i, j] = TErrorLevel.eErrorLevelFatal;
                        break;
                }
            }
        }
    }
}
