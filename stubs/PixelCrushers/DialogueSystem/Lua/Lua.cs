// Stand-in for Pixel Crushers' Dialogue System: the Lua environment, on MoonSharp.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using MoonSharp.Interpreter;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public static partial class Lua
    {
        private static Script environment;
        private static bool moonSharpReady;

        // Host.Reset forgets the environment: variables and registered functions.
        static Lua()
        {
            Host.Resetting += () => environment = null;
        }

        // The one shared script; dialogue variables live in its global table "Variable".
        internal static Script Environment
        {
            get
            {
                if (environment == null)
                {
                    SetUpMoonSharpQuietly();
                    environment = new Script(CoreModules.Preset_SoftSandbox);
                    environment.Options.DebugPrint = text => Debug.Log(text);
                    environment.Globals["Variable"] = new Table(environment);
                }
                return environment;
            }
        }

        // Seeing UnityEngine types loaded, MoonSharp tries its Unity script loader once, which cannot work
        // here, and prints that error to the console: keep the console quiet while its statics are set up.
        private static void SetUpMoonSharpQuietly()
        {
            if (moonSharpReady)
            {
                return;
            }
            moonSharpReady = true;
            TextWriter console = Console.Out;
            Console.SetOut(TextWriter.Null);
            try
            {
                RuntimeHelpers.RunClassConstructor(typeof(Script).TypeHandle);
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        internal static Table VariableTable
        {
            get
            {
                DynValue variables = Environment.Globals.Get("Variable");
                if (variables.Type != DataType.Table)
                {
                    ClearVariables();
                    variables = Environment.Globals.Get("Variable");
                }
                return variables.Table;
            }
        }

        internal static void ClearVariables()
        {
            Environment.Globals["Variable"] = new Table(Environment);
        }

        // Runs a chunk; a failing chunk is logged and yields nil, as the Dialogue System does.
        public static Result Run(string luaCode)
        {
            if (string.IsNullOrWhiteSpace(luaCode))
            {
                return new Result(DynValue.Nil);
            }
            // The Dialogue System's Lua.Run also takes debug and allowExceptions flags; this stub
            // takes only the code, so an error is always logged and swallowed, never rethrown to
            // the caller.
            try
            {
                return new Result(Environment.DoString(luaCode));
            }
            catch (Exception e)
            {
                string message = e is InterpreterException lua ? lua.DecoratedMessage ?? lua.Message : e.ToString();
                Debug.LogError("Dialogue System: Lua code '" + luaCode + "' threw exception '" + message + "'");
                return new Result(DynValue.Nil);
            }
        }

        // An empty condition is true; otherwise Lua truthiness of the expression.
        public static bool IsTrue(string luaCondition)
        {
            if (string.IsNullOrWhiteSpace(luaCondition))
            {
                return true;
            }
            return Run("return " + luaCondition).Value.CastToBool();
        }

        public static void RegisterFunction(string functionName, object target, MethodInfo method)
        {
            if (string.IsNullOrEmpty(functionName) || method == null)
            {
                Debug.LogWarning("Dialogue System: Lua.RegisterFunction needs a name and a method.");
                return;
            }
            Environment.Globals[functionName] = DynValue.NewCallback((context, args) => Invoke(target, method, args), functionName);
        }

        public static void UnregisterFunction(string functionName)
        {
            if (!string.IsNullOrEmpty(functionName))
            {
                Environment.Globals.Remove(functionName);
            }
        }

        private static DynValue Invoke(object target, MethodInfo method, CallbackArguments args)
        {
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                if (i < args.Count)
                {
                    values[i] = ToClr(args[i], type);
                }
                else if (parameters[i].HasDefaultValue)
                {
                    values[i] = parameters[i].DefaultValue;
                }
                else
                {
                    values[i] = type.IsValueType ? Activator.CreateInstance(type) : null;
                }
            }
            object result;
            try
            {
                result = method.Invoke(method.IsStatic ? null : target, values);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            return method.ReturnType == typeof(void) ? DynValue.Void : DynValue.FromObject(Environment, result);
        }

        private static object ToClr(DynValue value, Type type)
        {
            if (type == typeof(string))
            {
                return value.IsNil() ? null : value.Type == DataType.String ? value.String : value.ToPrintString();
            }
            if (type == typeof(bool))
            {
                return value.CastToBool();
            }
            if (type == typeof(double) || type == typeof(float) || type == typeof(int) || type == typeof(long))
            {
                double number = value.CastToNumber() ?? 0d;
                return Convert.ChangeType(type == typeof(double) || type == typeof(float) ? number : Math.Truncate(number), type);
            }
            return type == typeof(object) ? value.ToObject() : value.ToObject(type);
        }
    }
}
