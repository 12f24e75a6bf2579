using System;
using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Calls a method by name on an object (late binding), copying by-reference arguments back.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class LateBoundCall
	{
		internal static object Invoke(object instance, Type type, string memberName, object[] arguments, string[] argumentNames, Type[] typeArguments, bool[] copyBack, bool ignoreReturn)
		{
			return NewLateBinding.LateCall(instance, type, memberName, arguments, argumentNames, typeArguments, copyBack, ignoreReturn);
		}

		internal static object LateCall(object instance, Type type, string memberName, object[] arguments, string[] argumentNames, Type[] typeArguments, bool[] copyBack, bool ignoreReturn)
		{
			return NewLateBinding.LateCall(instance, type, memberName, arguments, argumentNames, typeArguments, copyBack, ignoreReturn);
		}
	}
}
