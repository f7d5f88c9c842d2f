using System;

namespace Plugin.API
{
    /// <summary>
    /// Names a plugin class and describes what it does.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginAttribute : Attribute
    {
        /// <summary>
        /// The name of the plugin component.
        /// </summary>
        public string Component { get; set; }

        /// <summary>
        /// Describes what the plugin does.
        /// </summary>
        public string Description { get; set; }
    }
}
