// A small replacement for db4o: the query over every kept object and all
// that it reaches through its fields and collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Db4objects.Db4o.Query
{
    internal static class ObjectGraph
    {
        public static IList<T> Find<T>(IEnumerable<object> roots, Predicate<T> match)
        {
            List<T> found = new List<T>();
            Dictionary<object, bool> seen = new Dictionary<object, bool>(new IdentityComparer());
            // Only objects reachable from kept roots are found; db4o, whose Delete does not
            // cascade by default, still finds objects a deleted root referred to.
            Queue<object> pending = new Queue<object>(roots);
            while (pending.Count > 0)
            {
                object obj = pending.Dequeue();
                if (obj == null || obj is string || obj.GetType().IsPrimitive || obj.GetType().IsEnum || seen.ContainsKey(obj))
                {
                    continue;
                }
                seen.Add(obj, true);

                if (obj is T && match((T)obj))
                {
                    found.Add((T)obj);
                }

                if (obj is IEnumerable)
                {
                    foreach (object item in (IEnumerable)obj)
                    {
                        pending.Enqueue(item);
                    }
                    continue;
                }
                for (Type type = obj.GetType(); type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        pending.Enqueue(field.GetValue(obj));
                    }
                }
            }
            return found;
        }

        private class IdentityComparer : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
