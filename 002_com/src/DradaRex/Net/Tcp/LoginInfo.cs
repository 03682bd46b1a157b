/*
 * Plain container pairing a login with its password, with no logic.
 */
namespace DradaRex.Net.Tcp
{
    internal class LoginInfo
    {
        public string Login;
        public string Password;
    }
}
