// Stand-in for Pixel Crushers' Dialogue System: finds the method named in a lambda, for Lua.RegisterFunction.
using System;
using System.Linq.Expressions;
using System.Reflection;

public static class SymbolExtensions
{
    // GetMethodInfo(() => Foo(string.Empty)) returns Foo's MethodInfo.
    public static MethodInfo GetMethodInfo(Expression<Action> expression)
    {
        if (expression != null && expression.Body is MethodCallExpression call)
        {
            return call.Method;
        }
        throw new ArgumentException("The expression is not a method call.", nameof(expression));
    }
}
