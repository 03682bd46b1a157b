namespace DradaRex.Terminal.Model
{
    /// <summary>
    /// A login the user has used, saved with its password as entered.
    /// </summary>
    public class LoginData
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
    }
}
