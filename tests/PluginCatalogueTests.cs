/*
 * Copies plugin assemblies into new temporary folders, loads them through PluginCatalogue, and
 * checks several things: the answers from plugin calls, that a returned object arrives as a
 * transparent proxy, what a lookup sees when it runs during a reload, and what happens when a
 * library is unloaded by hand. QuietHelloWorld sits in this test assembly, so that assembly is
 * itself copied in as the hello world plugin library. Every test loads its catalogue with
 * AutoReload off, and the first three release the runtime in the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;
using Plugin.API;
using Plugin.CalculatorPlugin;
using Plugin.ExampleInterfaces;
using Plugin.Manager;
using Xunit;

namespace Plugin.Tests
{
    /// <summary>
    /// A hello world plugin that answers without message boxes; the tests load this assembly as a plugin library.
    /// </summary>
    [Plugin(Component = "Quiet Hello World", Description = "Answers without message boxes")]
    public class QuietHelloWorld : MarshalByRefObject, IPlugin, IHelloWorldPlugin
    {
        /// <summary>
        /// Static, so the text kept by SimpleHelloWorld is shared by every instance in the
        /// AppDomain where the plugin runs: "hello" followed by SimpleHelloWorldWithReturn("again")
        /// gives "hello again".
        /// </summary>
        private static string heard;

        public void SimpleHelloWorld(string input)
        {
            heard = input;
        }

        public string SimpleHelloWorldWithReturn(string input)
        {
            return heard + " " + input;
        }

        public SimpleResultObject ProxyHelloWorld(string input)
        {
            return new SimpleResultObject(input);
        }
    }

    public class PluginCatalogueTests
    {
        /// <summary>
        /// Path of the built assembly that holds CalculatorAddition; tests copy this file into a
        /// plugin folder.
        /// </summary>
        internal static readonly string Calculator = typeof(CalculatorAddition).Assembly.Location;

        /// <summary>
        /// Creates an empty folder under the temp path, named by a fresh GUID so that no two tests
        /// share one, then copies each given file in under its own file name. With no files the
        /// folder stays empty.
        /// </summary>
        internal static string PluginFolder(params string[] files)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            foreach (string file in files)
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            return folder;
        }

        /// <summary>
        /// AutoReload is turned off before the runtime starts, so the catalogue is not reloaded on
        /// its own during a test. InitializePluginRuntime loads whatever the folder holds at that
        /// moment.
        /// </summary>
        internal static PluginCatalogue LoadedCatalogue(string folder)
        {
            PluginCatalogue catalogue = new PluginCatalogue(folder);
            catalogue.AutoReload = false;
            catalogue.InitializePluginRuntime();
            return catalogue;
        }

        [Fact]
        public void CalculatorAnswersThroughEachOperationInterface()
        {
            PluginCatalogue catalogue = LoadedCatalogue(PluginFolder(Calculator));
            try
            {
                // The calculator assembly counts as one library even though its classes implement
                // several operation interfaces.
                PluginLibrary library = Assert.Single(catalogue.DeterminePluginTargets(typeof(ICalculatorPlugin)));
                // Results come back as an array, and each operation interface selects one answer
                // here: 6 + 4 = 10, 6 - 4 = 2, 6 * 4 = 24, 6 / 4 = 1.5.
                Assert.Equal(new object[] { 10.0 }, library.ExecuteMethodWithReturn(typeof(ICalculatorPluginAddition), "Operation", 6.0, 4.0));
                Assert.Equal(new object[] { 2.0 }, library.ExecuteMethodWithReturn(typeof(ICalculatorPluginSubtraction), "Operation", 6.0, 4.0));
                Assert.Equal(new object[] { 24.0 }, library.ExecuteMethodWithReturn(typeof(ICalculatorPluginMultiplication), "Operation", 6.0, 4.0));
                Assert.Equal(new object[] { 1.5 }, library.ExecuteMethodWithReturn(typeof(ICalculatorPluginDivision), "Operation", 6.0, 4.0));
            }
            finally
            {
                catalogue.ReleasePluginRuntime();
            }
        }

        [Fact]
        public void HelloWorldAnswersAcrossTheAppDomain()
        {
            PluginCatalogue catalogue = LoadedCatalogue(PluginFolder(typeof(QuietHelloWorld).Assembly.Location));
            try
            {
                PluginLibrary library = Assert.Single(catalogue.DeterminePluginTargets(typeof(IHelloWorldPlugin)));
                // "hello" is stored in the static field and read back by the next call, so both
                // calls reach the same AppDomain.
                library.ExecuteMethodNoReturn(typeof(IHelloWorldPlugin), "SimpleHelloWorld", "hello");
                Assert.Equal(new object[] { "hello again" }, library.ExecuteMethodWithReturn(typeof(IHelloWorldPlugin), "SimpleHelloWorldWithReturn", "again"));
                SimpleResultObject result = Assert.IsType<SimpleResultObject>(Assert.Single(library.ExecuteMethodWithReturn(typeof(IHelloWorldPlugin), "ProxyHelloWorld", "proxied")));
                // The result lives across the AppDomain boundary and is reached through a
                // transparent proxy, yet its Message still reads back.
                Assert.True(RemotingServices.IsTransparentProxy(result));
                Assert.Equal("proxied", result.Message);
            }
            finally
            {
                catalogue.ReleasePluginRuntime();
            }
        }

        [Fact]
        public void LookupDuringAReloadWaitsForTheWholeList()
        {
            PluginCatalogue catalogue = LoadedCatalogue(PluginFolder(Calculator));
            Thread lookup = null;
            List<PluginLibrary> targets = null;
            // The second InitializePluginRuntime raises UnloadedPlugins. The handler starts a
            // lookup on another thread, waits up to 500 ms for it, and then lets the reload carry
            // on.
            catalogue.UnloadedPlugins += delegate
            {
                // Only the first raise of the event starts a lookup.
                if (lookup != null)
                    return;
                lookup = new Thread(() => targets = catalogue.DeterminePluginTargets(typeof(ICalculatorPlugin)));
                lookup.Start();
                lookup.Join(500);
            };

            catalogue.InitializePluginRuntime();
            // Waits without a limit, because the lookup may still be running after the handler's
            // 500 ms wait.
            lookup.Join();
            catalogue.ReleasePluginRuntime();

            // The lookup began while the old list was unloaded, but it must see the one library
            // that the reload put back, not an empty or partial list.
            Assert.Single(targets);
        }

        [Fact]
        public void UnloadingALibraryAsTheDialogDoesRaisesUnloadedPlugins()
        {
            PluginCatalogue catalogue = LoadedCatalogue(PluginFolder(Calculator));
            bool unloaded = false;
            catalogue.UnloadedPlugins += delegate { unloaded = true; };
            // With AutoReload off, the one calculator library was loaded by
            // InitializePluginRuntime alone.
            PluginLibrary library = Assert.Single(catalogue.Plugins);
            Assert.Contains(library.QueryPluginInformation(), info => info.Component == "Calculator Division");

            // Follows the plugin dialog's steps: unload the library, drop it from Plugins, then
            // raise the unload event by hand.
            library.Unload();
            catalogue.Plugins.Remove(library);
            catalogue.FireUnloadEvent();

            Assert.True(unloaded);
            Assert.Empty(catalogue.DeterminePluginTargets(typeof(ICalculatorPlugin)));
            // The library object is still held, but any call into it now throws
            // AppDomainUnloadedException.
            Assert.Throws<AppDomainUnloadedException>(() => library.ImplementsInterface(typeof(ICalculatorPlugin)));
        }
    }
}
