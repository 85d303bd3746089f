// C# 14 extension members for what the Polyfill package does not give .NET Framework 4.8.
using System.Reflection;

namespace AstroKit.Desktop
{
    internal static class NetFrameworkShims
    {
        /// <summary>
        /// Adds ProcessPath as a static member of Environment, so calling code compiles unchanged
        /// on .NET Framework.
        /// </summary>
        extension(Environment)
        {
            /// <summary>The program's own file. Found before Polyfill's, whose answer under Mono is the
            /// mono binary: the people and the language belong beside AstroKit.Desktop.exe.</summary>
            public static string? ProcessPath => Assembly.GetEntryAssembly()?.Location;
        }

        extension(TextBox box)
        {
            /// <summary>.NET Framework's TextBox has no placeholder, so setting one does nothing.</summary>
            public string PlaceholderText
            {
                // Always an empty string; any assigned value is dropped.
                get => "";
                set { }
            }
        }
    }
}

/// <summary>The DPI modes of modern .NET; only the one the program asks for.</summary>
internal enum HighDpiMode { PerMonitorV2 }

internal static class ApplicationShims
{
    extension(Application)
    {
        /// <summary>.NET Framework takes its DPI mode from the manifest: nothing is changed.</summary>
        public static bool SetHighDpiMode(HighDpiMode mode) => false;
    }
}
