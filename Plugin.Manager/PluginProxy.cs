using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Policy;
using Plugin.API;

namespace Plugin.Manager
{
    /// <summary>
    /// This class will live in a separate AppDomain and serve as a proxy to the plugin DLL assembly
    /// being monitored by the <see cref="PluginLibrary"/> object. Using reflection, the plugin
    /// assembly can be explored for interfaces and any necessary methods called. 
    /// </summary>
    public class PluginProxy : MarshalByRefObject
    {
        /// <summary>
        /// Loads an assembly file (DLL) into the application domain specified by the <see cref="AppDomain"/> within which this object lives.
        /// </summary>
        /// <param name="appDomain">the application domain where the assembly file will live</param>
        /// <param name="data">the raw contents of the assembly to be loaded into memory</param>
        /// <returns>a value indicating whether the specified assembly file was successfully loaded into memory</returns>
        public bool LoadAssembly(AppDomain appDomain, byte[] data)
        {
            bool success;

            try
            {
                // Loads from raw bytes, so the DLL file is not held open by this load and can be
                // replaced on disk.
                Assembly assembly = appDomain.Load(data);

                foreach (Type type in assembly.GetTypes())
                {
                    if (!type.IsAbstract)
                    {
                        foreach (Type interfaceType in type.GetInterfaces())
                        {
                            // A type qualifies only if it directly exposes IPlugin and carries
                            // PluginAttribute itself; the attribute is not looked up on base
                            // classes.
                            if (interfaceType == typeof(IPlugin) && type.IsDefined(typeof(PluginAttribute), false))
                            {
                                pluginTypes.Add(type);

                                // Indexing [0] is valid because IsDefined was checked just above.
                                PluginAttribute attribute = type.GetCustomAttributes(typeof(PluginAttribute), false)[0] as PluginAttribute;
                                PluginInfo info = new PluginInfo(attribute.Component, attribute.Description);
                                pluginInfo.Add(info);
                            }
                        }
                    }
                }

                success = true;
            }
            catch (Exception)
            {
                // Any failure returns false, but types found before the failure stay in
                // pluginTypes and pluginInfo.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Compiles a source code assembly file (*.cs, *.vb, *.js).
        /// </summary>
        /// <param name="appDomain">the application domain where the assembly file will live</param>
        /// <param name="fileName">the file name of the assembly to be compiled</param>
        /// <returns>a value indicating whether the specified assembly file was successfully compiled</returns>
        public bool CompileAssembly(AppDomain appDomain, string fileName)
        {
            bool success;

            try
            {
                PluginFactory factory = new PluginFactory();

                // This executes the C#/VB/JS compiler that was introduced in the .NET Framework 2.0
                Assembly assembly = factory.CompilePluginSource(new List<string>(new string[] { fileName }));

                foreach (Type type in assembly.GetTypes())
                {
                    if (!type.IsAbstract)
                    {
                        foreach (Type interfaceType in type.GetInterfaces())
                        {
                            if (interfaceType == typeof(IPlugin) && type.IsDefined(typeof(PluginAttribute), false))
                            {
                                pluginTypes.Add(type);

                                PluginAttribute attribute = type.GetCustomAttributes(typeof(PluginAttribute), false)[0] as PluginAttribute;
                                PluginInfo info = new PluginInfo(attribute.Component, attribute.Description);
                                pluginInfo.Add(info);
                            }
                        }
                    }
                }

                success = true;
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Determines if the current plugin implements the specified interface.
        /// </summary>
        /// <param name="interfaceName">the interface name</param>
        /// <returns>true if interface is implemented, false otherwise</returns>
        public bool ImplementsInterface(string interfaceName)
        {
            foreach (Type type in pluginTypes)
            {
                foreach (Type currentInterface in type.GetInterfaces())
                {
                    // Matches by simple name, so the caller passes only the interface name without
                    // its namespace.
                    if (currentInterface.Name.Equals(interfaceName))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Initializes the plugin by invoking its initialize method.
        /// </summary>
        public void Initialize()
        {
            bool instanceFound = false;

            foreach (Type pluginType in pluginTypes)
            {
                // Determine if this instance is already in the list...                
                foreach (IPlugin instance in pluginInstances)
                {
                    // If plugin is already in list, don't re-initialize.                    
                    if (instance.GetType().Equals(pluginType))
                    {
                        instanceFound = true;
                        break;
                    }
                }

                // The flag is reset after each type, so a match for one type never hides a missing
                // instance of the next.
                if (!instanceFound)
                {
                    // Create an instance of the plugin type...
                    IPlugin currentInstance = Activator.CreateInstance(pluginType) as IPlugin;

                    // Execute the "Initialize" method
                    ExecuteInitializeMethod(currentInstance);

                    // Add the object instance to the collection...
                    pluginInstances.Add(currentInstance);
                }

                // Reset flag...
                instanceFound = false;
            }
        }

        /// <summary>
        /// Releases the plugin by invoking its release method.
        /// </summary>
        public void Release()
        {
            foreach (IPlugin currentInstance in pluginInstances)
            {
                // Execute the "Release" method
                ExecuteReleaseMethod(currentInstance);
            }
        }

        /// <summary>
        /// Executes the specified plugin method that has no return value.
        /// </summary>
        /// <param name="interfaceName">the name of the interface to execute method for</param>
        /// <param name="method">the method</param>
        /// <param name="parameters">the parameters to pass to the method</param>
        public void ExecuteMethodNoReturn(string interfaceName, string method, object[] parameters)
        {
            foreach (IPlugin currentInstance in pluginInstances)
            {
                // A plugin that exposes the named interface is called once per match, so the same
                // name in two namespaces calls it twice.
                foreach (Type implementedType in currentInstance.GetType().GetInterfaces())
                {
                    if (implementedType.Name.Equals(interfaceName))
                        ExecuteMethodNoReturn(currentInstance, method, parameters);
                }
            }
        }

        /// <summary>
        /// Executes the specified plugin method that has a return value.
        /// </summary>
        /// <param name="interfaceName">the name of the interface to execute method for</param>
        /// <param name="method">the method</param>
        /// <param name="parameters">the parameters to pass to the method</param>
        public object[] ExecuteMethodWithReturn(string interfaceName, string method, object[] parameters)
        {
            List<object> returnValues = new List<object>();

            foreach (IPlugin currentInstance in pluginInstances)
            {
                foreach (Type implementedType in currentInstance.GetType().GetInterfaces())
                {
                    if (implementedType.Name.Equals(interfaceName))
                        returnValues.Add(ExecuteMethodWithReturn(currentInstance, method, parameters));
                }
            }

            return returnValues.ToArray();
        }

        /// <summary>
        /// Queries all loaded plugins for their information.
        /// </summary>
        /// <returns>an array of plugin information</returns>
        public PluginInfo[] QueryPluginInformation()
        {
            return pluginInfo.ToArray();
        }

        /// <summary>
        /// Executes the "Initialize" method if it exists.
        /// </summary>
        /// <param name="plugin">the plugin instance</param>
        private void ExecuteInitializeMethod(IPlugin plugin)
        {
            ExecuteMethodNoReturn(plugin, "Initialize", null);
        }

        /// <summary>
        /// Executes the "Release" method if it exists.
        /// </summary>
        /// <param name="plugin">the plugin instance</param>
        private void ExecuteReleaseMethod(IPlugin plugin)
        {
            ExecuteMethodNoReturn(plugin, "Release", null);
        }

        /// <summary>
        /// Executes the specified plugin method that has no return value.
        /// </summary>
        /// <param name="plugin">the plugin</param>
        /// <param name="methodName">the method name</param>
        /// <param name="parameters">the parameters to pass to the method</param>
        private void ExecuteMethodNoReturn(IPlugin plugin, string methodName, object[] parameters)
        {
            // GetMethod by name alone throws AmbiguousMatchException when the plugin has overloads
            // with that name.
            MethodInfo method = plugin.GetType().GetMethod(methodName);

            // Method exist?
            if (method != null)
                method.Invoke(plugin, parameters);
        }

        /// <summary>
        /// Executes the specified plugin method that has a return value.
        /// </summary>
        /// <param name="plugin">the plugin</param>
        /// <param name="methodName">the method name</param>
        /// <param name="parameters">the parameters to pass to the method</param>
        private object ExecuteMethodWithReturn(IPlugin plugin, string methodName, object[] parameters)
        {
            MethodInfo method = plugin.GetType().GetMethod(methodName);

            // Method exist?
            if (method != null)
                return method.Invoke(plugin, parameters);
            else
                return null;
        }

        /// <summary>
        /// Collection of type definitions for objects implementing the <see cref="IPlugin"/>
        /// interface that have been found on this object's <see cref="AppDomain"/>.
        /// </summary>
        private List<Type> pluginTypes = new List<Type>();

        /// <summary>
        /// Collection of information about the plugins implementing the <see cref="IPlugin"/>
        /// interface that have been found on this object's <see cref="AppDomain"/>.
        /// </summary>
        private List<PluginInfo> pluginInfo = new List<PluginInfo>();

        /// <summary>
        /// Collection of plugin instances for which type definitions were found on this object's <see cref="AppDomain"/>.
        /// </summary>
        private List<IPlugin> pluginInstances = new List<IPlugin>();
    }
}
