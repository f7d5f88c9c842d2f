/*
 * A plugin whose five entry points each show a modal message box, with the input where one is
 * given, so every call blocks until the user closes it; two also return fixed results.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Plugin.API;
using Plugin.ExampleInterfaces;

namespace Plugin.HelloWorldPlugin
{
    [Plugin(Component = "Hello World! Plugin",
            Description = "This is the Hello World! plugin")]
    public class HelloWorld : MarshalByRefObject, IPlugin, IHelloWorldPlugin
    {
        public void Initialize()
        {
            MessageBox.Show("Initialize called in the Hello World! plugin.");
        }

        public void Release()
        {
            MessageBox.Show("Release called in the Hello World! plugin.");
        }

        public void SimpleHelloWorld(string input)
        {
            MessageBox.Show(string.Format("This is the Hello World! plugin: [{0}]", input));
        }

        public string SimpleHelloWorldWithReturn(string input)
        {
            MessageBox.Show(string.Format("This is the Hello World! plugin: [{0}]", input));

            return "This is a test result from the Hello World! plugin.";
        }

        /// <summary>
        /// The input only reaches the message box; the returned object always carries the same
        /// fixed text.
        /// </summary>
        public SimpleResultObject ProxyHelloWorld(string input)
        {
            MessageBox.Show(string.Format("This is the Hello World! plugin: [{0}]", input));

            return new SimpleResultObject("This is a proxied result!");
        }
    }
}
