/*
 * Declares an expression contract, an editable expression string with Evaluate returning an
 * untyped object, and a handler delegate for additional functions.
 */
using System;

namespace ExpressionEvaluation
{
    public delegate void AdditionalFunctionEventHandler(Object sender, AdditionalFunctionEventArgs e);

    public interface IExpression
    {
        String Expression
        {
            get;
            set;
        }

        object Evaluate();
    }
}
