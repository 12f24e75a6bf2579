using System;
using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Records an exception as the VB runtime's current error at the start of a handler.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ProjectErrorSetter
	{
		internal static void Invoke(Exception ex) { ProjectData.SetProjectError(ex); }
		internal static void SetError(Exception ex) { ProjectData.SetProjectError(ex); }
	}
}
