/*
 * Checks that plugin source files are compiled when a catalogue loads them. A C# file and a Visual
 * Basic file, each written alone into a new folder, each become one library that answers through
 * its interface. A C# file that fails to parse and a JScript file must both make
 * PluginLibrary.Load return false.
 */
using System.IO;
using Plugin.ExampleInterfaces;
using Plugin.Manager;
using Xunit;

namespace Plugin.Tests
{
    public class PluginSourceTests
    {
        /// <summary>
        /// Writes the single source file into a new empty folder, so that file is the only thing
        /// the catalogue finds there.
        /// </summary>
        private static string SourceFolder(string fileName, string source)
        {
            string folder = PluginCatalogueTests.PluginFolder();
            File.WriteAllText(Path.Combine(folder, fileName), source);
            return folder;
        }

        [Fact]
        public void CSharpSourcePluginIsCompiledAndAnswers()
        {
            // Doubled quotes inside the verbatim string become single quotes in the written
            // source.
            PluginCatalogue catalogue = PluginCatalogueTests.LoadedCatalogue(SourceFolder("Hello.cs", @"
using System;
using Plugin.API;
using Plugin.ExampleInterfaces;

[Plugin(Component = ""C# Hello"", Description = ""Compiled at load"")]
public class Hello : MarshalByRefObject, IPlugin, IHelloWorldPlugin
{
    public void SimpleHelloWorld(string input) { }
    public string SimpleHelloWorldWithReturn(string input) { return ""C# "" + input; }
    public SimpleResultObject ProxyHelloWorld(string input) { return null; }
}"));
            try
            {
                PluginLibrary library = Assert.Single(catalogue.DeterminePluginTargets(typeof(IHelloWorldPlugin)));
                // "C# hello" can only come from the compiled class's own method.
                Assert.Equal(new object[] { "C# hello" }, library.ExecuteMethodWithReturn(typeof(IHelloWorldPlugin), "SimpleHelloWorldWithReturn", "hello"));
            }
            finally
            {
                catalogue.ReleasePluginRuntime();
            }
        }

        [Fact]
        public void VisualBasicSourcePluginIsCompiledAndAnswers()
        {
            // The VB class implements ICalculatorPlugin directly, so it is found through that
            // interface itself, and 6 + 4 gives 10.
            PluginCatalogue catalogue = PluginCatalogueTests.LoadedCatalogue(SourceFolder("Add.vb", @"
Imports System
Imports Plugin.API
Imports Plugin.ExampleInterfaces

<Plugin(Component:=""VB Addition"", Description:=""Compiled at load"")>
Public Class Add
    Inherits MarshalByRefObject
    Implements IPlugin, ICalculatorPlugin

    Public Function Operation(ByVal left As Double, ByVal right As Double) As Double Implements ICalculatorPlugin.Operation
        Return left + right
    End Function
End Class"));
            try
            {
                PluginLibrary library = Assert.Single(catalogue.DeterminePluginTargets(typeof(ICalculatorPlugin)));
                Assert.Equal(new object[] { 10.0 }, library.ExecuteMethodWithReturn(typeof(ICalculatorPlugin), "Operation", 6.0, 4.0));
            }
            finally
            {
                catalogue.ReleasePluginRuntime();
            }
        }

        /// <summary>
        /// Broken.cs lacks its closing brace. Plugin.js goes to the JScript provider, which here
        /// answers any file with one compiler error.
        /// </summary>
        [Theory]
        [InlineData("Broken.cs", "public class Broken {")]
        [InlineData("Plugin.js", "public class Plugin { }")]
        public void SourceThatDoesNotCompileIsNotLoaded(string fileName, string source)
        {
            DirectoryInfo folder = new DirectoryInfo(SourceFolder(fileName, source));
            // GetFiles()[0] depends on the folder holding only the written source file.
            Assert.False(new PluginLibrary().Load(folder, folder.GetFiles()[0]));
        }
    }
}
