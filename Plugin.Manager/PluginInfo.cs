using System;

namespace Plugin.Manager
{
    /// <summary>
    /// The information of the plugin such as component name and description.
    /// </summary>
    public sealed class PluginInfo : MarshalByRefObject
    {
        /// <summary>
        /// <see cref="Component"/>
        /// </summary>
        private string component = string.Empty;

        /// <summary>
        /// <see cref="Description"/>
        /// </summary>
        private string description = string.Empty;

        /// <summary>
        /// Constructs a new object of information about the plugin part using the specified component and description parameters.
        /// </summary>
        /// <param name="component">specified <see cref="Component"/></param>
        /// <param name="description">specified <see cref="Description"/></param>
        public PluginInfo(string component, string description)
        {
            // The values are stored as given, so null arguments make the properties return null
            // rather than the empty-string defaults.
            this.component = component;
            this.description = description;
        }

        /// <summary>
        /// Information about the plugin component.
        /// </summary>
        public string Component
        {
            // Derives from MarshalByRefObject, so when created in a plugin domain these getters
            // are called across the domain boundary through a proxy.
            get { return component; }
        }

        /// <summary>
        /// Describes what the plugin does.
        /// </summary>
        public string Description
        {
            get { return description; }
        }
    }
}
