namespace DradaRex.Terminal
{
    /// <summary>
    /// The trade server the terminal is connected to. The URLs are templates that may hold
    /// @accountId, @accountName and @amount.
    /// </summary>
    internal class ServerItem
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string UrlDeposit { get; set; }
        public string UrlStatements { get; set; }
    }
}
