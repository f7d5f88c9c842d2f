namespace Plugin.API
{
    /// <summary>
    /// Marks a plugin class; the host calls its Initialize and Release methods by reflection if they exist.
    /// </summary>
    public interface IPlugin
    {
    }
}
