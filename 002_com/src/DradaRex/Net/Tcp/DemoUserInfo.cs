/*
 * Plain field container for account credentials, an email, group names and a boolean flag, with no
 * logic.
 */
namespace DradaRex.Net.Tcp
{
    internal class DemoUserInfo
    {
        public string Login;
        public string Password;
        public string Email;

        public string GroupMain;
        public string GroupSubs;
        public bool IsMat;
    }
}
