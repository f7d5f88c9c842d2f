namespace Plugin.ExampleInterfaces {
    /// <summary>
    /// Most basic tests
    /// </summary>
    public interface IHelloWorldPlugin {
        /// <summary>
        /// Be helloed to, just logs a message and returns
        /// </summary>
        void SimpleHelloWorld(string input);
        /// <summary>
        /// Be helloed to, but in traditional programmer hello world if you're not serializing simple and
        /// something else serialized all your simple means it broke in a weird way
        /// </summary>
        string SimpleHelloWorldWithReturn(string input);
        /// <summary>
        /// Be helloed to via proxy
        /// </summary>
        SimpleResultObject ProxyHelloWorld(string input);
    }
}
