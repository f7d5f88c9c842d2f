/*
 * Holds one string message in a MarshalByRefObject, so callers in another application domain reach
 * it through a proxy instead of a copy.
 */
using System;

namespace Plugin.ExampleInterfaces {
    /// <summary>
    /// Simplest test object
    /// </summary>
    public class SimpleResultObject : MarshalByRefObject {
        private string _message;
        public string Message {
            get { return _message; }
            set { _message = value; }
        }
        public SimpleResultObject() {
            // Starts empty rather than null.
            _message = string.Empty;
        }
        public SimpleResultObject(string message) {
            _message = message;
        }
    }
}
