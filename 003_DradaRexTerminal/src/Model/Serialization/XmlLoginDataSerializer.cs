namespace DradaRex.Terminal.Model.Serialization
{
    /// <summary>
    /// Stores the saved logins; the first is the last one used.
    /// </summary>
    public class XmlLoginDataSerializer : XmlListSerializer<LoginData>
    {
    }
}
