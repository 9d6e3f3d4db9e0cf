namespace SkyVisitorServiceLibrary
{
    /// <summary>
    /// Paxton Server Settings
    /// </summary>
    public class PaxtonServerSettings
    {
    }
}
