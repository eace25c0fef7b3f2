using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;

namespace Utilities
{
    /// <summary>
    /// Hands out the program's classes. Nothing registers them: the classes are found by reflection
    /// in the program's assemblies (those built against Interfaces), internal ones included, and
    /// each class is created once, on first use, with its parameterless constructor.
    /// </summary>
    public static class DependencyManager
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(DependencyManager));
        private static readonly object Sync = new object();
        private static readonly Dictionary<Type, object> Instances = new Dictionary<Type, object>();
        private static readonly HashSet<Type> Creating = new HashSet<Type>();
        private static List<Type> _types;

        /// <summary>
        /// The one instance of the first class that is or implements T; default when there is none.
        /// </summary>
        public static T Resolve<T>()
        {
            var type = ImplementationsOf(typeof(T)).FirstOrDefault();
            return type == null ? default(T) : (T)InstanceOf(type);
        }

        /// <summary>
        /// The instances of every class that is or implements T.
        /// </summary>
        public static IEnumerable<T> DependenciesOfType<T>()
        {
            return ImplementationsOf(typeof(T)).Select(InstanceOf).Where(o => o != null).Cast<T>().ToList();
        }

        private static IEnumerable<Type> ImplementationsOf(Type type)
        {
            return Types.Where(type.IsAssignableFrom);
        }

        private static object InstanceOf(Type type)
        {
            lock (Sync)
            {
                object instance;
                if (Instances.TryGetValue(type, out instance))
                    return instance;
                if (!Creating.Add(type))
                    throw new InvalidOperationException($"{type.FullName} needs itself to be created");
                try
                {
                    instance = Activator.CreateInstance(type, true);
                    Instances[type] = instance;
                    return instance;
                }
                finally
                {
                    Creating.Remove(type);
                }
            }
        }

        private static List<Type> Types
        {
            get
            {
                lock (Sync)
                {
                    return _types ?? (_types = FindTypes());
                }
            }
        }

        private static List<Type> FindTypes()
        {
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var file in Directory.GetFiles(baseDirectory, "*.dll").Concat(Directory.GetFiles(baseDirectory, "*.exe")))
            {
                try
                {
                    var name = AssemblyName.GetAssemblyName(file);
                    if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == name.Name))
                        Assembly.Load(name);
                }
                catch (Exception)
                {
                    // Not a managed assembly, or one that does not load here.
                }
            }

            var interfacesAssembly = typeof(Interfaces.IInitializable).Assembly;
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a == interfacesAssembly || a.GetReferencedAssemblies().Any(r => r.Name == interfacesAssembly.GetName().Name))
                .OrderBy(a => a.GetName().Name, StringComparer.Ordinal)
                .SelectMany(LoadableTypes)
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && HasParameterlessConstructor(t))
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .ToList();
        }

        /// <summary>
        /// False also for a class whose members name types that do not load here (e.g. Windows-only
        /// ones absent from Mono).
        /// </summary>
        private static bool HasParameterlessConstructor(Type type)
        {
            try
            {
                return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                Logger.Warn($"Some types of {assembly.GetName().Name} do not load here: {ex.LoaderExceptions.FirstOrDefault()?.Message}");
                return ex.Types.Where(t => t != null);
            }
        }
    }
}
