using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MoDel.Shared.Extensions
{
	/// <summary>
	/// Null-tolerant helpers for collections and a few values, shared by the app and the data layer.
	/// </summary>
	public static class CollectionExtensions
	{
		/// <summary>
		/// True when the sequence is not null and holds at least one item.
		/// </summary>
		public static bool IsNotEmpty<T>(this IEnumerable<T> source)
		{
			return source != null && source.Any();
		}

		/// <summary>
		/// True when the sequence is null or holds no item.
		/// </summary>
		public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
		{
			return source == null || !source.Any();
		}

		/// <summary>
		/// The sequence itself, or an empty one for null, so it can be enumerated without a check.
		/// </summary>
		public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> source)
		{
			return source ?? Enumerable.Empty<T>();
		}

		/// <summary>
		/// Byte-by-byte equality; two nulls are equal, a null and an array are not.
		/// </summary>
		public static bool EqualsTo(this byte[] source, byte[] other)
		{
			if (source == null || other == null)
				return source == null && other == null;

			return source.SequenceEqual(other);
		}

		/// <summary>
		/// Orders two nullable values; null comes before every value.
		/// </summary>
		public static int Compare<T>(this T? value, T? other) where T : struct
		{
			return Nullable.Compare(value, other);
		}

		/// <summary>
		/// Reads a public property, or a chain of them separated by dots ("A.B.C"). A null on the way
		/// gives null; a name that matches no property throws ArgumentException.
		/// </summary>
		public static object GetPropertyValueByPath(this object source, string path)
		{
			object value = source;
			foreach (var name in path.Split('.'))
			{
				if (value == null)
					return null;

				var property = value.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
				if (property == null)
					throw new ArgumentException($"{value.GetType().Name} has no property {name}", nameof(path));

				value = property.GetValue(value);
			}

			return value;
		}
	}
}
