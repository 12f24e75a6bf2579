using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// Clears the VB runtime's recorded error at the end of a handler.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ProjectErrorClearer
	{
		internal static void Invoke() { ProjectData.ClearProjectError(); }
		internal static void ClearError() { ProjectData.ClearProjectError(); }
		internal static void Run() { ProjectData.ClearProjectError(); }
	}
}
