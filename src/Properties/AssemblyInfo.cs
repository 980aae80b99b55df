using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("selveLin")]
[assembly: AssemblyDescription("e-Belge konnektörü")]
[assembly: AssemblyProduct("selveLin")]
[assembly: AssemblyCopyright("")]
[assembly: ComVisible(false)]

// The licence calls send this value as the installation's folder name
// (typeof(Program).Assembly GuidAttribute).
[assembly: Guid("bb1ee38d-1fed-4ed0-916e-f25589cfb726")]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
