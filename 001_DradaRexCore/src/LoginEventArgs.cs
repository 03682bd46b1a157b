/*
 * Reports a login result. The success constructor marks it authenticated and keeps both login
 * strings. The Exception constructor passes the error to ResultEventArgs and leaves Authenticated
 * false and both logins null.
 */
using System;

namespace DradaRex.Core
{
    public class LoginEventArgs : ResultEventArgs
    {
        private bool _authenticated;
        private string _login;
        private string _loginMT;

        public LoginEventArgs(string login, string loginMT) : base()
        {
            _authenticated = true;
            _login = login;
            _loginMT = loginMT;
        }

        public LoginEventArgs(Exception ex) : base(ex)
        {
        }

        public bool Authenticated
        {
            get { return _authenticated; }
        }

        public string Login
        {
            get { return _login; }
        }

        public string LoginMT
        {
            get { return _loginMT; }
        }
    }
}
