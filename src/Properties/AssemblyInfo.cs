using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("SysAdminViewer")]
[assembly: AssemblyDescription("A System Admin Log Viewer")]
[assembly: AssemblyProduct("SysAdminViewer")]
[assembly: AssemblyCopyright("Copyright © 2026")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("SysAdminViewer.Tests")]
