/*
 * Four plugin classes each perform one arithmetic operation on two doubles through Operation, with
 * empty Initialize and Release methods. Each derives from MarshalByRefObject, so a host in another
 * application domain calls it by reference rather than receiving a copy. The Plugin attribute
 * gives each class a component name and a description. Division alone checks its input: a zero
 * divisor shows a message box and returns 0.
 */
using System;
using System.Windows.Forms;

using Plugin.API;
using Plugin.ExampleInterfaces;

namespace Plugin.CalculatorPlugin
{
    /// <summary>
    /// This plugin has sum of the functional for the calculator, but not all (for example it does not have the sin, cos etc.)
    /// </summary>
    [Plugin(Component = "Calculator Multiplication",
            Description = "This calculator plugin multiplies two values")]
    public class CalculatorMultiplication : MarshalByRefObject, IPlugin, ICalculatorPluginMultiplication
    {
        public void Initialize()
        {
        }
        public void Release()
        {
        }

        public double Operation(double left, double right)
        {
            return left * right;
        }
    }

    [Plugin(Component = "Calculator Addition",
            Description = "This calculator plugin adds two values")]
    public class CalculatorAddition : MarshalByRefObject, IPlugin, ICalculatorPluginAddition
    {
        public void Initialize()
        {
        }
        public void Release()
        {
        }

        public double Operation(double left, double right)
        {
            return left + right;
        }
    }

    [Plugin(Component = "Calculator Subtraction",
            Description = "This calculator plugin subtracts the right value from the left one")]
    public class CalculatorSubtraction : MarshalByRefObject, IPlugin, ICalculatorPluginSubtraction
    {
        public void Initialize()
        {
        }
        public void Release()
        {
        }

        /// <summary>
        /// Operand order matters: 5 and 3 give 2, while 3 and 5 give -2.
        /// </summary>
        public double Operation(double left, double right)
        {
            return left - right;
        }
    }

    [Plugin(Component = "Calculator Division",
            Description = "This calculator plugin divides the left value by the right one")]
    public class CalculatorDivision : MarshalByRefObject, IPlugin, ICalculatorPluginDivision
    {
        public void Initialize()
        {
        }
        public void Release()
        {
        }

        public double Operation(double left, double right)
        {
            // The comparison is exact, so both 0 and -0 take this branch, while a tiny nonzero
            // divisor still divides: 1 by 1e-320 gives infinity.
            if (right == 0)
            {
                System.Windows.Forms.MessageBox.Show("Cannot divide by zero!");
                // The dialog blocks until dismissed, after which 0 is returned, the same value
                // that 0 divided by any nonzero number yields.
                return 0;
            }
            return left / right;
        }
    }
}
