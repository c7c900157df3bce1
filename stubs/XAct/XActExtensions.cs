// Stand-in for the XAct.Core extension methods (library not served here): only the members winreg calls,
// written from their callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace XAct
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> Filter<T>(this IEnumerable<T> source, Func<T, bool> predicate) => source.Where(predicate);

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source) action(item);
        }

        public static void Add<T>(this ICollection<T> target, IEnumerable<T> items)
        {
            foreach (var item in items.ToList()) target.Add(item);
        }

        public static bool Contains<T>(this IEnumerable<T> source, Func<T, bool> predicate) => source.Any(predicate);
    }

    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static short ToInt16(this string value) => Convert.ToInt16(value);

        public static string Left(this string value, int length) => value.Length <= length ? value : value.Substring(0, length);

        public static string Right(this string value, int length) => value.Length <= length ? value : value.Substring(value.Length - length);
    }

    public static class ObjectExtensions
    {
        public static bool IsNull(this object value) => value == null;
    }

    public static class TaskExtensions
    {
        // Waits up to the given milliseconds; a task that has not finished by then gives default(T).
        public static T WaitAndGetResult<T>(this Task<T> task, int millisecondsTimeout) => task.Wait(millisecondsTimeout) ? task.Result : default(T);
    }
}
