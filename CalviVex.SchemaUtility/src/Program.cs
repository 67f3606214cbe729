/*
 * Starts a WinForms application. Main hooks an assembly-resolve handler into the current
 * AppDomain, sets visual styles, text rendering and DevExpress skin, paint and DPI options, then
 * runs the login form until it closes. Every text it needs comes from ResourceStrings.Reader by
 * integer offset through ResolveLookupValue. When the runtime cannot find an assembly, the nested
 * AssemblyResolver tests its simple name against a prefix and a suffix. If the name passes, it
 * builds a path under a base directory taken from an environment variable and loads the file from
 * there. The other small methods each forward one framework call.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace AppStartup
{
    internal static class Program
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Main()
        {
            // The handler is subscribed before the styling and form code below, so a failed
            // assembly load during those steps reaches it.
            AssemblyResolver resolver = new AssemblyResolver();
            // If the environment variable is unset, this stores null, and the Path.Combine call in
            // ResolveAssembly then throws instead of building a path.
            resolver.sWindowsDir = (string)GetEnvironmentVariable(ResolveLookupValue(14400));
            // ResolveAssembly overwrites filePath at the start of every call, so this starting
            // value is never read.
            resolver.filePath = "";
            // Subscribe to the AssemblyResolve event
            AddAssemblyResolve(GetCurrentDomain(), new ResolveEventHandler(resolver.ResolveAssembly));

            EnableVisualStyles();
            // WinForms only accepts SetCompatibleTextRenderingDefault before the first window is
            // created and throws InvalidOperationException after that, so it must stay ahead of
            // RunMainForm.
            SetCompatibleTextRendering(false);

            // The skin, DirectX painting and per-monitor DPI settings are applied before the login
            // form is constructed, so that form picks them up when it is built.
            UserLookAndFeel.Default.SetSkinStyle((string)ResolveLookupValue(14416));
            DevExpress.XtraEditors.WindowsFormsSettings.ForceDirectXPaint();
            DevExpress.XtraEditors.WindowsFormsSettings.SetPerMonitorDpiAware();

            // Application.Run blocks on the message loop until this form closes, and Main returns
            // right after.
            RunMainForm(new CalviVex.SchemaUtility.LoginForm());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool HasFiles(object directory)
        {
            // Only files directly inside the directory count; subdirectories do not.
            // Directory.GetFiles throws if the path does not exist.
            return System.Linq.Enumerable.Any((string[])GetFiles(directory));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ResolveLookupValue(int offset)
        {
            return CalviVex.SchemaUtility.ResourceStrings.Reader.GetString(offset);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnvironmentVariable(object name)
        {
            return global::System.Environment.GetEnvironmentVariable((string)name);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentDomain()
        {
            return System.AppDomain.CurrentDomain;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddAssemblyResolve(object domain, object handler)
        {
            ((global::System.AppDomain)domain).AssemblyResolve += (ResolveEventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnableVisualStyles()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCompatibleTextRendering(bool defaultValue)
        {
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(defaultValue);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunMainForm(object form)
        {
            Application.Run((System.Windows.Forms.Form)form);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFiles(object directory)
        {
            return System.IO.Directory.GetFiles((string)directory);
        }

        /// <summary>
        /// Holds the base directory and the last built path between resolve events. One instance
        /// serves every failed load in the domain.
        /// </summary>
        private sealed class AssemblyResolver
        {
            public string filePath;
            public string sWindowsDir;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal Assembly ResolveAssembly(object sender, ResolveEventArgs args)
            {
                AssemblyName assemblyName = new AssemblyName((string)GetEventArgsName(args));
                // Returning null tells the runtime this handler does not supply the assembly, so
                // the load goes on to fail or to another handler.
                if (!StartsWithText(GetAssemblyNameText(assemblyName), ResolveLookupValue(14494)))
                    return null;
                if (EndsWithText(GetAssemblyNameText(assemblyName), ResolveLookupValue(14506)))
                    return null;

                // The assembly's folder is the base directory joined with the simple name wrapped
                // between two looked-up strings.
                filePath = (string)CombinePaths(sWindowsDir, ConcatThree(ResolveLookupValue(14538), GetAssemblyNameText(assemblyName), ResolveLookupValue(14606)));

                // If that folder does not exist, Directory.GetDirectories throws, and the
                // exception leaves the handler.
                string[] directories = (string[])GetDirectories(filePath);
                // The first subfolder that directly holds a file wins. GetDirectories does not
                // promise any order. If no subfolder qualifies, filePath stays at the assembly's
                // folder.
                for (int index = 0; index < directories.Length; index++)
                {
                    string directory = directories[index];
                    if (HasEntries(directory))
                    {
                        // GetDirectories returns full paths, and Path.Combine returns the second
                        // argument when it is rooted. Combining "C:\a" with "C:\a\v1" therefore
                        // just yields "C:\a\v1".
                        filePath = (string)CombinePaths(filePath, directory);
                        break;
                    }
                }

                // The file name is the simple name followed by a looked-up suffix, placed in
                // whichever folder was chosen above.
                filePath = (string)CombinePaths(filePath, ConcatTwo(GetAssemblyNameText(assemblyName), ResolveLookupValue(14612)));
                // Assembly.LoadFrom throws FileNotFoundException if no file exists at the built
                // path, and that exception also leaves the handler.
                return (System.Reflection.Assembly)LoadAssemblyFrom(filePath);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEventArgsName(object args)
            {
                return ((ResolveEventArgs)args).Name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetAssemblyNameText(object assemblyName)
            {
                return ((AssemblyName)assemblyName).Name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ResolveLookupValue(int offset)
            {
                return CalviVex.SchemaUtility.ResourceStrings.Reader.GetString(offset);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool StartsWithText(object text, object prefix)
            {
                return ((string)text).StartsWith((string)prefix);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool EndsWithText(object text, object suffix)
            {
                return ((string)text).EndsWith((string)suffix);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatThree(object first, object second, object third)
            {
                return global::System.String.Concat((string)first, (string)second, (string)third);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CombinePaths(object path1, object path2)
            {
                return global::System.IO.Path.Combine((string)path1, (string)path2);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDirectories(object directory)
            {
                return global::System.IO.Directory.GetDirectories((string)directory);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool HasEntries(object directory)
            {
                // Defers to Program.HasFiles, so a subfolder that holds only further folders does
                // not count as having entries.
                return Program.HasFiles(directory);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatTwo(object first, object second)
            {
                return global::System.String.Concat((string)first, (string)second);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object LoadAssemblyFrom(object path)
            {
                return global::System.Reflection.Assembly.LoadFrom((string)path);
            }
        }
    }
}
