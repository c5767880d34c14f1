using System.Collections.Generic;

namespace DXP
{
    /// <summary>
    /// A user on a computer holding files, with the files; Key names the pair in warnings.
    /// </summary>
    internal class Owner
    {
        public Owner(string computerName, string userName)
        {
            ComputerName = computerName;
            UserName = userName;
        }

        public string ComputerName { get; }
        public string UserName { get; }
        public string Key => $"{UserName} ({ComputerName})";
        public List<string> Files { get; } = new List<string>();
    }
}
