namespace Plugin.Manager

// Imports
{
	using System;
	using System.IO;
	using System.Collections;
	using Plugin.API;
	using System.Security;
	using System.Security.Policy;
	using System.Security.Permissions;

	/// <summary>
	/// Represents a plugin and its contents.
	/// </summary>
	public sealed class PluginLibrary
	{
		#region Members

		/// <summary>
		/// Stores the name of the plugin.
		/// </summary>
		private string name = String.Empty;

		/// <summary>
		/// Stores the AppDomain this plugin is executing in.
		/// </summary>
		private AppDomain appDomain;

		/// <summary>
		/// Stores a reference to the proxy class for crossing the AppDomain.
		/// </summary>
		private PluginProxy proxy;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the name of the plugin.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Loads a plugin.
		/// </summary>
		/// <param name="pluginDirectory">The plugin directory.</param>
		/// <param name="plugin">The plugin to load.</param>
		public bool Load(DirectoryInfo pluginDirectory, FileInfo plugin)
		{
			try
			{
				if(plugin.Exists)
				{
					using(FileStream pluginStream = plugin.OpenRead())
					{
						byte [] data = new byte[pluginStream.Length];
						// A file that yields no bytes fails before any AppDomain is created.
						if(pluginStream.Read(data, 0, (int)pluginStream.Length) < 1)
						{
							return false;
						}

						// Prepare the AppDomain
						AppDomainSetup domainSetup		= new AppDomainSetup();
						domainSetup.ApplicationName		= "Plugins";
						domainSetup.ApplicationBase		= AppDomain.CurrentDomain.BaseDirectory;
						// ShadowCopyFiles takes the string "true", not a bool. With the plugin
						// folder listed as a shadow-copy directory, assemblies from there are
						// loaded from copies, so the files on disk stay replaceable while the
						// domain runs.
						domainSetup.ShadowCopyFiles		= "true";
						domainSetup.ShadowCopyDirectories = pluginDirectory.FullName;
						// The domain name drops ".dll" and then every remaining dot, so
						// "My.Plugin.dll" gives "PluginDomainMyPlugin". The proxy is then created
						// inside this domain, so every later call on it crosses the boundary.
						this.appDomain	= AppDomain.CreateDomain("PluginDomain" +
											plugin.Name.Replace(".dll", "").Replace(".", ""), null, domainSetup);

						// Prepare the proxy class
						this.proxy		= (PluginProxy) appDomain.CreateInstanceAndUnwrap("Plugin.Manager",
											"Plugin.Manager.PluginProxy");

						// Restrict the plugin assembly loaded below; the proxy, loaded above, keeps full trust
						this.EnforceSecurityPolicy();

						// Load the plugin into the domain, whatever the case of its extension
						string extension = plugin.Extension.ToLowerInvariant();
						if(extension.EndsWith("cs") || extension.EndsWith("js") ||
							extension.EndsWith("vb"))
						{
							// Extensions ending in cs, js or vb are compiled from their path. Any
							// other extension is loaded as a binary from the bytes read above.
							if (!proxy.CompileAssembly(appDomain, plugin.FullName))
							{
								return false;
							}
						}
						else
						{
							if(!proxy.LoadAssembly(this.appDomain, data))
							{
								return false;
							}
						}
						// The name is set only after a successful load, so it stays empty on every
						// failure path.
						this.name		= plugin.Name;

						return true;
					}
				}
				else
				{
					return false;
				}
			}
			catch(IOException)
			{
				// Only IOException becomes false. Other exceptions, such as security or
				// cross-domain failures, reach the caller.
				return false;
			}
		}

		/// <summary>
		/// Unloads a plugin from its AppDomain.
		/// </summary>
		public void Unload()
		{
			if(this.appDomain == null)
				return;

			// Release runs before AppDomain.Unload because the proxy lives inside that domain and
			// can no longer be called once the domain is gone.
			this.Release();
			// Unload appDomain
			AppDomain.Unload(this.appDomain);

			// Clearing the field makes a second Unload a no-op through the null check above.
			this.appDomain = null;
		}

		/// <summary>
		/// Queries an interface for it's attributes. If the interface is not
		/// available, null is returned.
		/// </summary>
		/// <returns>Information about the plugin.</returns>
		public PluginInfo [] QueryPluginInformation()
		{
			return this.proxy.QueryPluginInformation();
		}

		/// <summary>
		/// Initializes all IPlugin interfaces in the assembly.
		/// </summary>
		public void Initialize()
		{
			this.proxy.Initialize();
		}

		/// <summary>
		/// Releases all IPlugin interfaces in the assembly.
		/// </summary>
		public void Release()
		{
			this.proxy.Release();
		}

		/// <summary>
		/// Tests if a given interface is implemented in the assembly.
		/// </summary>
		/// <param name="interfaceName">The interface to test for.</param>
		/// <returns>True if the interface is found, false otherwise.</returns>
		public bool ImplementsInterface(string interfaceName)
		{
			return this.proxy.ImplementsInterface(interfaceName);
		}

		/// <summary>
		/// Tests if a given interface is implemented in the assembly.
		/// </summary>
		/// <param name="interfaceType">The interface to test for.</param>
		/// <returns>True if the interface is found, false otherwise.</returns>
		public bool ImplementsInterface(Type interfaceType)
		{
			// Only the simple type name crosses the boundary, without its namespace, so lookup in
			// the plugin domain is by name alone.
			return this.proxy.ImplementsInterface(interfaceType.Name);
		}

		/// <summary>
		/// Executes a method without return values in a given interface. 
		/// </summary>
		/// <param name="interfaceName">The interface to use.</param>
		/// <param name="methodName">The name of the method to execute.</param>
		/// <param name="parameters">The method parameters.</param>
		public void ExecuteMethodNoReturn(string interfaceName, string methodName, object [] parameters)
		{
			this.proxy.ExecuteMethodNoReturn(interfaceName, methodName, parameters);
		}

		/// <summary>
		/// Executes a method without return values in a given interface. 
		/// </summary>
		/// <param name="interfaceType">The interface to use.</param>
		/// <param name="methodName">The name of the method to execute.</param>
		/// <param name="parameters">The method parameters.</param>
		public void ExecuteMethodNoReturn(Type interfaceType, string methodName, params object [] parameters)
		{
			this.proxy.ExecuteMethodNoReturn(interfaceType.Name, methodName, parameters);
		}

		/// <summary>
		/// Executes a method with return values in a given interface. 
		/// </summary>
		/// <param name="interfaceName">The interface to use.</param>
		/// <param name="methodName">The name of the method to execute.</param>
		/// <param name="parameters">The method parameters.</param>
		public object [] ExecuteMethodWithReturn(string interfaceName, string methodName, object [] parameters)
		{ 
			return this.proxy.ExecuteMethodWithReturn(interfaceName, methodName, parameters);
		}

		/// <summary>
		/// Executes a method with return values in a given interface. 
		/// </summary>
		/// <param name="interfaceType">The interface to use.</param>
		/// <param name="methodName">The name of the method to execute.</param>
		/// <param name="parameters">The method parameters.</param>
		public object [] ExecuteMethodWithReturn(Type interfaceType, string methodName, params object [] parameters)
		{ 
			return this.proxy.ExecuteMethodWithReturn(interfaceType.Name, methodName, parameters);
		}

		/// <summary>
		/// Define a custom security policy and enforce it.
		/// </summary>
		private void EnforceSecurityPolicy()
		{
			// Define the code group
			PolicyLevel policyLevel				= PolicyLevel.CreateAppDomainLevel();

			// Create a permission set for plugins with only the most basic of permissions granted. 
			PermissionSet pluginPermissionSet	= new PermissionSet(PermissionState.None);
			// Execution alone lets code run but grants no file, network or UI access.
			pluginPermissionSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.Execution));

			// Create a new code group for plugins.
			IMembershipCondition allCodeCondition		= new AllMembershipCondition();
			PolicyStatement basePolicyStatement			= new PolicyStatement(pluginPermissionSet, PolicyStatementAttribute.Nothing);

			// The root code group is the parent for all other code groups contributing permissions.
			UnionCodeGroup rootCodeGroup		= new UnionCodeGroup(allCodeCondition, basePolicyStatement);

			// VIRTUAL INTRANET GROUP
			// Grant a permission set that is slightly less restricted than the LocalIntranet default permission set.
			NamedPermissionSet intranetPermissionSet	= this.FindNamedPermissionSet("LocalIntranet");
			// Code from the MyComputer zone also gets the machine's LocalIntranet set, because a
			// union code group combines the grants of every matching child with the root grant.
			IMembershipCondition intranetMemberCondition	= new ZoneMembershipCondition(SecurityZone.MyComputer);
			PolicyStatement intranetPolicyStatement		= new PolicyStatement(intranetPermissionSet, PolicyStatementAttribute.Nothing);
			UnionCodeGroup intranetCodeGroup			= new UnionCodeGroup(intranetMemberCondition, intranetPolicyStatement);
			intranetCodeGroup.Name						= "Virtual Intranet";

			rootCodeGroup.AddChild(intranetCodeGroup);

			// Create the new security policy and attach it to the AppDomain.
			policyLevel.RootCodeGroup			= rootCodeGroup;
			// This needs the domain created by Load. The policy applies only to assemblies loaded
			// into the domain after it is set.
			this.appDomain.SetAppDomainPolicy(policyLevel);
		}

		/// <summary>
		/// Find a default named permissionset.
		/// </summary>
		/// <param name="name">The name of the permission set.</param>
		/// <returns>A permission set.</returns>
		private NamedPermissionSet FindNamedPermissionSet(string name)
		{
			// Find the specified permission set.
			IEnumerator	policyEnumerator = SecurityManager.PolicyHierarchy();

			while(policyEnumerator.MoveNext())
			{
				PolicyLevel level					= (PolicyLevel) policyEnumerator.Current;
				// Only the Machine policy level is searched.
				if(level.Label == "Machine")
				{
					IList namedSets					= level.NamedPermissionSets;
					IEnumerator setsEnum			= namedSets.GetEnumerator();
					while(setsEnum.MoveNext())
					{
						if(((NamedPermissionSet) setsEnum.Current).Name == name)
						{
							return (NamedPermissionSet) setsEnum.Current;
						}
					}
				}
			}

			// Reached when the Machine level has no set with this name, or that level is absent.
			return null;
		}
		#endregion
	}
}
