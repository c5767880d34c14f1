namespace Melnotro.Alnevio.Dto
{
    /// <summary>
    /// A user name and password; with a Provider set (a live session), the client signs in through
    /// that provider instead of by API key.
    /// </summary>
    public class Credentials
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Provider { get; set; }
    }
}
