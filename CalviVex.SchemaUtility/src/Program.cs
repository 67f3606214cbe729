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
            AssemblyResolver resolver = new AssemblyResolver();
            resolver.sWindowsDir = (string)GetEnvironmentVariable(ResolveLookupValue(14400));
            resolver.filePath = "";
            // Subscribe to the AssemblyResolve event
            AddAssemblyResolve(GetCurrentDomain(), new ResolveEventHandler(resolver.ResolveAssembly));

            EnableVisualStyles();
            SetCompatibleTextRendering(false);

            UserLookAndFeel.Default.SetSkinStyle((string)ResolveLookupValue(14416));
            DevExpress.XtraEditors.WindowsFormsSettings.ForceDirectXPaint();
            DevExpress.XtraEditors.WindowsFormsSettings.SetPerMonitorDpiAware();

            RunMainForm(new CalviVex.SchemaUtility.LoginForm());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool HasFiles(object e)
        {
            return System.Linq.Enumerable.Any((string[])GetFiles(e));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ResolveLookupValue(int e)
        {
            return CalviVex.SchemaUtility.ResourceStrings.Reader.GetString(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnvironmentVariable(object e)
        {
            return global::System.Environment.GetEnvironmentVariable((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentDomain()
        {
            return System.AppDomain.CurrentDomain;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddAssemblyResolve(object e, object o)
        {
            ((global::System.AppDomain)e).AssemblyResolve += (ResolveEventHandler)o;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnableVisualStyles()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCompatibleTextRendering(bool e)
        {
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunMainForm(object e)
        {
            Application.Run((System.Windows.Forms.Form)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFiles(object e)
        {
            return System.IO.Directory.GetFiles((string)e);
        }

        private sealed class AssemblyResolver
        {
            public string filePath;
            public string sWindowsDir;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal Assembly ResolveAssembly(object s, ResolveEventArgs args2)
            {
                AssemblyName assemblyName = new AssemblyName((string)GetEventArgsName(args2));
                if (!StartsWithText(GetAssemblyNameText(assemblyName), ResolveLookupValue(14494)))
                    return null;
                if (EndsWithText(GetAssemblyNameText(assemblyName), ResolveLookupValue(14506)))
                    return null;

                filePath = (string)CombinePaths(sWindowsDir, ConcatThree(ResolveLookupValue(14538), GetAssemblyNameText(assemblyName), ResolveLookupValue(14606)));

                string[] directories = (string[])GetDirectories(filePath);
                for (int index = 0; index < directories.Length; index++)
                {
                    string directory = directories[index];
                    if (HasEntries(directory))
                    {
                        filePath = (string)CombinePaths(filePath, directory);
                        break;
                    }
                }

                filePath = (string)CombinePaths(filePath, ConcatTwo(GetAssemblyNameText(assemblyName), ResolveLookupValue(14612)));
                return (System.Reflection.Assembly)LoadAssemblyFrom(filePath);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEventArgsName(object e)
            {
                return ((ResolveEventArgs)e).Name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetAssemblyNameText(object e)
            {
                return ((AssemblyName)e).Name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ResolveLookupValue(int e)
            {
                return CalviVex.SchemaUtility.ResourceStrings.Reader.GetString(e);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool StartsWithText(object e, object o)
            {
                return ((string)e).StartsWith((string)o);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool EndsWithText(object e, object o)
            {
                return ((string)e).EndsWith((string)o);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatThree(object e, object o, object s)
            {
                return global::System.String.Concat((string)e, (string)o, (string)s);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CombinePaths(object e, object o)
            {
                return global::System.IO.Path.Combine((string)e, (string)o);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDirectories(object e)
            {
                return global::System.IO.Directory.GetDirectories((string)e);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool HasEntries(object e)
            {
                return Program.HasFiles(e);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatTwo(object e, object o)
            {
                return global::System.String.Concat((string)e, (string)o);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object LoadAssemblyFrom(object e)
            {
                return global::System.Reflection.Assembly.LoadFrom((string)e);
            }
        }
    }
}
