using System.Linq;

namespace Plugin.ExampleInterfaces {
    /// <summary>
    /// Simple calculator salvaged from the old performance dll
    /// </summary>
    public interface ICalculatorPlugin  {
        /// <summary>
        /// Performs a simple mathematical operation
        /// </summary>
        double Operation(double left, double right);
    }
}
