/*
 * Finds the concrete types that derive from each of three entity base classes among the loaded
 * assemblies.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Garmerio.Core.Models
{
    public static class Assemblies
    {
        public static Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public static Type[] GetSystemTypes(Assembly[] assemblies) => GetTypes<SystemEntity>(assemblies);

        public static Type[] GetDataTypes(Assembly[] assemblies) => GetTypes<Entity>(assemblies);

        public static Type[] GetReportTypes(Assembly[] assemblies) => GetTypes<Report>(assemblies);

        /// <summary>
        /// IsAssignableFrom also matches indirect subclasses, so Sales, which derives from Report
        /// through Hidden, counts as a report type; abstract types are dropped.
        /// </summary>
        static Type[] GetTypes<T>(Assembly[] assemblies) => assemblies.SelectMany(a => a.GetTypes())
            .Where(t => !t.IsAbstract && typeof(T).IsAssignableFrom(t)).ToArray();
    }
}
