// Stand-in for Oracle.ManagedDataAccess.Client's command, parameters, reader and blob: a command runs
// only on an open connection (which this stand-in never gives).
using System;
using System.Collections.Generic;
using System.IO;

namespace Oracle.ManagedDataAccess.Client
{
  public sealed class OracleCommand : IDisposable
  {
    private readonly OracleConnection connection;

    internal OracleCommand(OracleConnection connection) { this.connection = connection; }

    public string CommandText { get; set; }

    public int InitialLOBFetchSize { get; set; }

    public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

    public OracleDataReader ExecuteReader()
    {
      if (!connection.IsOpen)
        throw new InvalidOperationException("Connection must be open for this operation");
      // Even on an open connection, this stub returns a reader with no rows, and CommandText and
      // Parameters are never sent anywhere. The real command runs the SQL on the server and reads
      // back its rows.
      return new OracleDataReader(new List<object[]>());
    }

    public void Dispose() { }
  }

  public sealed class OracleParameter
  {
    public OracleParameter(string parameterName, object obj) { ParameterName = parameterName; Value = obj; }

    public string ParameterName { get; }

    public object Value { get; }
  }

  public sealed class OracleParameterCollection : List<OracleParameter>
  {
    public new OracleParameter Add(OracleParameter parameter) { base.Add(parameter); return parameter; }
  }

  public sealed class OracleDataReader : IDisposable
  {
    private readonly List<object[]> rows;
    private int index = -1;

    internal OracleDataReader(List<object[]> rows) { this.rows = rows; }

    public bool Read() => ++index < rows.Count;

    public object GetValue(int i) => rows[index][i];

    public bool IsDBNull(int i) => GetValue(i) == null || GetValue(i) is DBNull;

    public string GetString(int i) => (string)GetValue(i);

    public OracleBlob GetOracleBlob(int i) => new OracleBlob((byte[])GetValue(i));

    public void Close() => index = rows.Count;

    public void Dispose() => Close();
  }

  public sealed class OracleBlob : MemoryStream
  {
    public OracleBlob(byte[] data) : base(data ?? new byte[0], false) { }
  }
}
