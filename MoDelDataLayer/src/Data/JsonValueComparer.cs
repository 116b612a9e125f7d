/*
 * Tells EF Core how to compare, hash and snapshot a value stored as JSON. It prefers the type's
 * own ICloneable and IEquatable<T> and otherwise compares serialized JSON text.
 */
using System;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Newtonsoft.Json;

namespace MoDel.DataLayer.Data
{
    public class JsonValueComparer<T> : ValueComparer<T>
    {
        private static string Json(T instance)
        {
            return JsonConvert.SerializeObject(instance);
        }

        private static T DoGetSnapshot(T instance)
        {
            if (instance is ICloneable cloner)
                return (T)cloner.Clone();

            // Round-tripping through JSON gives a separate copy, so later changes to the tracked
            // instance show up against the snapshot.
            var clone = (T)JsonConvert.DeserializeObject(Json(instance), typeof(T));
            
            return clone;
        }

        private static int DoGetHashCode(T instance)
        {
            if (instance is IEquatable<T>)
                return instance.GetHashCode();
            
            return Json(instance).GetHashCode();
        }

        private static bool DoEquals(T left, T right)
        {
            if (left is IEquatable<T> equatableLeft)
                return equatableLeft.Equals(right);
            
            // Example: two lists holding 1 and 2 both give "[1,2]" and compare equal; a null left
            // side serializes to "null".
            var leftSerialized = Json(left);
            var rightSerialized = Json(right);
            var areEqual = leftSerialized.Equals(rightSerialized);
            
            return areEqual;
        }

        public JsonValueComparer()
            : base((t1, t2) => DoEquals(t1, t2), t => DoGetHashCode(t), t => DoGetSnapshot(t))
        {
        }
    }
}
