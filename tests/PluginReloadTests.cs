/*
 * Tests the folder watcher. With AutoReload on, a file copied into an empty watched folder must be
 * loaded, with ReloadedPlugins raised, within 30 seconds, and ReleasePluginRuntime must empty
 * Plugins and end the reload thread. With AutoReload turned off after the start, a copied file
 * must stay unloaded for 16 seconds. Turning it back on and starting the runtime again must load
 * the file at once, raise no unhandled exception, and keep the reload thread running until
 * release.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Plugin.ExampleInterfaces;
using Plugin.Manager;
using Xunit;

namespace Plugin.Tests
{
    public class PluginReloadTests
    {
        [Fact]
        public void FileAddedToTheWatchedFolderIsLoadedAfterItSettles()
        {
            string folder = PluginCatalogueTests.PluginFolder();
            PluginCatalogue catalogue = new PluginCatalogue(folder);
            catalogue.InitializePluginRuntime();
            ManualResetEvent reloaded = new ManualResetEvent(false);
            catalogue.ReloadedPlugins += delegate { reloaded.Set(); };

            File.Copy(PluginCatalogueTests.Calculator, Path.Combine(folder, "Calculator.dll"));

            Assert.True(reloaded.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.Single(catalogue.DeterminePluginTargets(typeof(ICalculatorPlugin)));
            // Reads the private pluginReloadThread field by reflection, so renaming that field
            // breaks these tests.
            Thread reloadThread = (Thread)typeof(PluginCatalogue).GetField("pluginReloadThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(catalogue);
            catalogue.ReleasePluginRuntime();
            Assert.Empty(catalogue.Plugins);
            Assert.True(reloadThread.Join(1000));
        }
    }

    public class AutoReloadOffTests
    {
        [Fact]
        public void TurningAutoReloadOffStopsTheWatcherUntilTheRuntimeStartsAgain()
        {
            string folder = PluginCatalogueTests.PluginFolder();
            PluginCatalogue catalogue = new PluginCatalogue(folder);
            catalogue.InitializePluginRuntime();
            bool reloaded = false;
            catalogue.ReloadedPlugins += delegate { reloaded = true; };

            catalogue.AutoReload = false;
            File.Copy(PluginCatalogueTests.Calculator, Path.Combine(folder, "Calculator.dll"));
            Thread.Sleep(TimeSpan.FromSeconds(16));

            Assert.False(reloaded);
            Assert.Empty(catalogue.Plugins);

            bool threw = false;
            // Catches an unhandled exception on any thread of this AppDomain, including the reload
            // thread, while the runtime restarts.
            AppDomain.CurrentDomain.UnhandledException += delegate { threw = true; };
            catalogue.AutoReload = true;
            catalogue.InitializePluginRuntime();
            Assert.False(threw);
            Thread reloadThread = (Thread)typeof(PluginCatalogue).GetField("pluginReloadThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(catalogue);
            Assert.Single(catalogue.Plugins);
            // Still alive after one second, so the restarted watcher thread runs until
            // ReleasePluginRuntime.
            Assert.False(reloadThread.Join(1000));
            catalogue.ReleasePluginRuntime();
            Assert.True(reloadThread.Join(1000));
        }
    }
}
