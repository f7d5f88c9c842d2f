using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace Plugin.Manager
{
    /// <summary>
    /// Plugin library manager
    /// </summary>
    public class PluginCatalogue
    {
        #region Events

        /// <summary>
        /// Fires after plugins have been reloaded
        /// </summary>
        public event EventHandler ReloadedPlugins;

        /// <summary>
        /// Fires after plugins have been unloaded
        /// </summary>
        public event EventHandler UnloadedPlugins;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new PluginCatalogue object
        /// </summary>
        /// <param name="pluginDirectory">the directory in which the plugins are contained</param>
        public PluginCatalogue(string pluginDirectory)
        {
            this.pluginDirectory = pluginDirectory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fires the <see cref="UnloadedPlugins"/> event.
        /// </summary>
        public void FireUnloadEvent()
        {
            if (UnloadedPlugins != null)
                UnloadedPlugins.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Creates a file system watcher and thread to automatically load the plugins in the plugin directory when changes occur.
        /// </summary>
        private void CreateFileSystemWatcherAndThread()
        {
            // The watcher has no filter, so a change to any file in the folder, not only plugin
            // files, schedules a reload.
            fileSystemWatcher = new FileSystemWatcher(pluginDirectory);
            fileSystemWatcher.EnableRaisingEvents = true;
            fileSystemWatcher.Changed += new FileSystemEventHandler(this.fileSystemWatcher_Changed);
            fileSystemWatcher.Deleted += new FileSystemEventHandler(this.fileSystemWatcher_Changed);
            fileSystemWatcher.Created += new FileSystemEventHandler(this.fileSystemWatcher_Changed);
            beginShutdown = false;
            active = true;
            // The reload thread is not a background thread, so it keeps the process alive until
            // its loop sees beginShutdown and ends.
            pluginReloadThread = new Thread(new ThreadStart(this.ReloadPluginsThread));
            pluginReloadThread.Start();
        }

        /// <summary>
        /// Loads the directory containing the plugins.
        /// </summary>
        private void LoadPluginDirectory()
        {
            // Every reload unloads all current libraries first, so a plugin that fails to load
            // after a change is gone rather than kept at its older version.
            UnloadPluginDirectory();
            DirectoryInfo pluginDirectory = new DirectoryInfo(this.pluginDirectory);

            foreach (FileInfo pluginFile in GetPluginFiles(pluginDirectory))
            {
                PluginLibrary library = LoadPlugin(pluginDirectory, pluginFile);
                if (library != null)
                {
                    // The library is added before Initialize runs, so an exception there still
                    // leaves it in the list to be unloaded, and skips the remaining files.
                    plugins.Add(library);
                    library.Initialize();
                }
            }
        }

        /// <summary>
        /// Unloads the plugin directory.
        /// </summary>
        private void UnloadPluginDirectory()
        {
            // The unload event fires only when at least one library was present, so unloading an
            // empty catalogue raises nothing.
            bool wereLoaded = false;

            foreach (PluginLibrary library in plugins)
            {
                wereLoaded = true;
                library.Unload();
            }

            plugins.Clear();

            if (wereLoaded && UnloadedPlugins != null)
                UnloadedPlugins.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initialize the plugin runtime.
        /// </summary>
        public void InitializePluginRuntime()
        {
            // Set before the thread starts, because ReloadPluginsThread ends at once when
            // started is still false.
            started = true;

            if (autoReload)
                CreateFileSystemWatcherAndThread();

            ReloadPlugins();
        }

        /// <summary>
        /// Release plugin runtime resources.
        /// </summary>
        public void ReleasePluginRuntime()
        {
            try
            {
                started = false;
                // Set before the unload, so the reload thread still ends if the unload throws
                beginShutdown = true;

                UnloadPluginDirectory();

                // Waits in 100 ms steps for the reload thread to clear active; the thread checks
                // beginShutdown only every 5 seconds, so this can block for up to that long.
                while (active && pluginReloadThread != null)
                {
                    Thread.Sleep(100);
                }
            }
            catch
            {
            }
        }

        protected void ReloadPluginsThread()
        {
            // A runtime released before this thread first runs ends it quietly
            if (!started)
            {
                active = false;
                return;
            }

            // DateTime(0) marks "no pending change"; any other changeTime is a deadline after
            // which a reload runs.
            DateTime zero = new DateTime(0);

            while (!beginShutdown)
            {
                // With a 10 second delay set by the watcher and a 5 second poll, a reload starts
                // between 10 and about 15 seconds after the last file event.
                if (changeTime != zero && DateTime.Now > changeTime)
                    ReloadPlugins();

                Thread.Sleep(5000);
            }

            active = false;
        }

        /// <summary>
        /// Reload plugins into the <see cref="PluginCatalogue"/>.
        /// </summary>
        private void ReloadPlugins()
        {
            if (!started)
                throw new InvalidOperationException("PluginManager has not been started.");

            // Serializes reloads from the watcher thread and from InitializePluginRuntime so the
            // plugin list is rebuilt by one thread at a time.
            Monitor.Enter(lockObject);
            try
            {
                LoadPluginDirectory();
                // Cleared only after the load, so file events raised during the load itself are
                // discarded.
                changeTime = new DateTime(0);

                if (ReloadedPlugins != null)
                    ReloadedPlugins(this, EventArgs.Empty);
            }
            finally
            {
                Monitor.Exit(lockObject);
            }
        }

        private void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Allows writing to complete first
            changeTime = DateTime.Now + new TimeSpan(0, 0, 10);
        }

        /// <summary>
        /// Loads the specified plugin and returns a reference to its <see cref="PluginLibrary"/>.
        /// </summary>
        /// <param name="pluginDirectory">the plugin source file directory</param>
        /// <param name="pluginFile">the plugin source file</param>
        /// <returns>a new <see cref="PluginLibrary"/> or null in case of failure</returns>
        private PluginLibrary LoadPlugin(DirectoryInfo pluginDirectory, FileInfo pluginFile)
        {
            bool success = false;
            PluginLibrary plugin = null;

            try
            {
                plugin = new PluginLibrary();

                if (plugin.Load(pluginDirectory, pluginFile))
                    success = true;
            }
            catch (Exception)
            {
                success = false;
            }

            // Failures from exceptions and from a false return are treated the same and reported
            // with a message box, which blocks this thread until dismissed.
            if (!success)
            {
                MessageBox.Show(String.Format("Could not load plugin [{0}].", pluginFile.Name));
                plugin = null;
            }

            return plugin;
        }

        /// <summary>
        /// Determines the list of plugins that target the specified interface.
        /// </summary>
        /// <param name="interfaceTarget">the interface</param>
        /// <returns>the list of plugins that target the specified interface</returns>
        public List<PluginLibrary> DeterminePluginTargets(Type interfaceTarget)
        {
            List<PluginLibrary> targets = new List<PluginLibrary>();

            // Read under the reload lock, so a reload never changes the list during the loop
            lock (lockObject)
            {
                foreach (PluginLibrary pluginLibrary in plugins)
                {
                    // Matches by the interface's simple name only, so interfaces with the same name
                    // in different namespaces are treated as equal.
                    if (pluginLibrary.ImplementsInterface(interfaceTarget.Name))
                        targets.Add(pluginLibrary);
                }
            }

            return targets;
        }

        /// <summary>
        /// Gets the plugin source file. Currently supports all *.dll, *.cs, *.vb, and *.js files in the library path.
        /// </summary>
        /// <param name="pluginDirectory">the directory in which the source files reside</param>
        /// <returns>an array containing plugin source files</returns>
        private FileInfo[] GetPluginFiles(DirectoryInfo pluginDirectory)
        {
            FileInfo[] pluginFiles;

            if (pluginDirectory.Exists)
            {
                List<FileInfo> files = new List<FileInfo>();
                // Files are loaded in extension order: all DLLs, then C#, VB and JScript sources.
                files.AddRange(pluginDirectory.GetFiles("*.dll"));
                files.AddRange(pluginDirectory.GetFiles("*.cs"));
                files.AddRange(pluginDirectory.GetFiles("*.vb"));
                files.AddRange(pluginDirectory.GetFiles("*.js"));
                pluginFiles = files.ToArray();
            }
            else
            {
                // A missing folder is created and yields no plugins, so the first run with no
                // folder loads nothing.
                pluginDirectory.Create();
                pluginFiles = new FileInfo[0];
            }

            return pluginFiles;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A list of all plugins located in the provided plugin directory.
        /// </summary>
        public List<PluginLibrary> Plugins
        {
            get { return plugins; }
        }

        /// <summary>
        /// The flag indicating whether or not the plugin library file system watcher is watching
        /// for changes and automatically reloading the plugin files.
        /// </summary>
        public bool AutoReload
        {
            get { return autoReload; }
            set
            {
                // Only a real change of value starts or stops anything, so setting the same value
                // twice creates no second watcher or thread.
                if (autoReload != value)
                {
                    autoReload = value;

                    if (!autoReload)
                    {
                        // Shut down file system watcher and reload thread
                        if (fileSystemWatcher != null)
                        {
                            fileSystemWatcher.EnableRaisingEvents = false;
                            // Turning auto-reload off also unloads every loaded plugin, not only
                            // the watcher.
                            ReleasePluginRuntime();
                        }

                        pluginReloadThread = null;
                        fileSystemWatcher = null;
                    }
                    else if (started)
                        // Start file system watcher and reload thread; before the runtime is
                        // started, or after it was released, InitializePluginRuntime starts them
                        CreateFileSystemWatcherAndThread();
                }
            }
        }

        #endregion

        #region Fields

        // Reload loop thread and related variables.
        private FileSystemWatcher fileSystemWatcher;
        private Thread pluginReloadThread;
        private bool beginShutdown;
        private bool started;
        /// <summary>
        /// The lock object is a string literal; interned literals with the same text elsewhere in
        /// the process share this same monitor.
        /// </summary>
        private string lockObject = "{RELOAD_PLUGINS_LOCK}";
        private bool active = true;
        private DateTime changeTime = new DateTime(0);
        private bool autoReload = true;

        // The directory in which the plugin source files are located
        private string pluginDirectory = string.Empty;

        // List of plugin libraries
        private readonly List<PluginLibrary> plugins = new List<PluginLibrary>();

        #endregion
    }
}
