// Stand-in for Oracle.ManagedDataAccess.Client.OracleConnection: parses the connection string,
// tries the listener at the data source's host and port, and refuses the session (no Oracle Net).
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Oracle.ManagedDataAccess.Client
{
  public sealed class OracleConnection : IDisposable
  {
    private readonly Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public OracleConnection(string connectionString)
    {
      foreach (var pair in (connectionString ?? string.Empty).Split(';'))
      {
        int eq = pair.IndexOf('=');
        if (eq > 0)
          settings[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
      }
    }

    public bool IsOpen { get; private set; }

    public OracleCommand CreateCommand() => new OracleCommand(this);

    public void Open()
    {
      settings.TryGetValue("data source", out var source);
      // host:port/service
      string address = (source ?? string.Empty).Split('/')[0];
      int colon = address.LastIndexOf(':');
      string host = colon > 0 ? address.Substring(0, colon) : address;
      if (colon < 0 || !int.TryParse(address.Substring(colon + 1), out int port))
        port = 1521;
      int timeout = settings.TryGetValue("connection timeout", out var t) && int.TryParse(t, out int s) ? s : 15;
      using (var client = new TcpClient())
      {
        bool reached;
        try { reached = client.ConnectAsync(host, port).Wait(TimeSpan.FromSeconds(timeout)) && client.Connected; }
        catch (Exception) { reached = false; }
        if (!reached)
          throw new OracleException(12541, $"ORA-12541: Cannot connect. No listener at host {host} port {port}.");
      }
      // Open never sets IsOpen. Once the listener is reached, it still throws ORA-12514, whereas
      // the real driver would log on and open the session, so every command on this connection
      // fails its open check.
      throw new OracleException(12514, "ORA-12514: The listener reached does not serve Oracle Net in this stand-in.");
    }

    public void Close() => IsOpen = false;

    public void Dispose() => Close();
  }

  public sealed class OracleException : Exception
  {
    public OracleException(int number, string message) : base(message) { Number = number; }

    public int Number { get; }
  }

  public static class OracleConfiguration
  {
    public static bool LoadBalancing { get; set; } = true;

    public static bool HAEvents { get; set; } = true;
  }
}
