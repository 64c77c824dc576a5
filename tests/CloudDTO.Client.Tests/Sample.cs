using System;
using Xunit;

namespace CloudDTO.Client.Tests
{
    /// <summary>
    /// Builds entities and DTOs whose fields all differ by seed, and compares the fields two objects share.
    /// </summary>
    public static class Sample
    {
        /// <summary>
        /// Fills every string, number, flag and date with a value of its own; the flags of seeds
        /// one apart are opposite, and navigations stay null.
        /// </summary>
        public static T Make<T>(int seed) where T : new()
        {
            var item = new T();
            var properties = typeof(T).GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                var property = properties[i];
                if (property.PropertyType == typeof(string)) property.SetValue(item, property.Name + "-" + seed);
                else if (property.PropertyType == typeof(int) || property.PropertyType == typeof(int?)) property.SetValue(item, seed * 100 + i);
                else if (property.PropertyType == typeof(bool)) property.SetValue(item, (seed + i) % 2 == 0);
                else if (property.PropertyType == typeof(DateTime?)) property.SetValue(item, new DateTime(2026, 1, seed));
            }
            return item;
        }

        /// <summary>
        /// Asserts that every field of <paramref name="to"/> with the name and type of one of
        /// <paramref name="from"/> holds the same value, except those skipped.
        /// </summary>
        public static void AssertCopied(object from, object to, params string[] skipped)
        {
            foreach (var property in to.GetType().GetProperties())
            {
                var source = from.GetType().GetProperty(property.Name);
                if (source == null || source.PropertyType != property.PropertyType || Array.IndexOf(skipped, property.Name) >= 0) continue;
                Assert.True(Equals(source.GetValue(from), property.GetValue(to)), property.Name + " was not copied");
            }
        }
    }
}
