namespace Plugin.ExampleInterfaces {
    /// <summary>
    /// Adds the right operand to the left one
    /// </summary>
    public interface ICalculatorPluginAddition : ICalculatorPlugin {
    }
    /// <summary>
    /// Subtracts the right operand from the left one
    /// </summary>
    public interface ICalculatorPluginSubtraction : ICalculatorPlugin {
    }
    /// <summary>
    /// Multiplies the two operands
    /// </summary>
    public interface ICalculatorPluginMultiplication : ICalculatorPlugin {
    }
    /// <summary>
    /// Divides the left operand by the right one
    /// </summary>
    public interface ICalculatorPluginDivision : ICalculatorPlugin {
    }
}
