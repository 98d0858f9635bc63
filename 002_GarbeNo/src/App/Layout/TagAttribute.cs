/*
 * Repeatable class attribute that stores one string from its constructor and returns it unchanged
 * through Tag.
 */
namespace App.Layout
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class TagAttribute : Attribute
    {
        private readonly string _connectionString;

        internal TagAttribute(string connectionString)
        {
            _connectionString = connectionString;
        }

        public string Tag => _connectionString;
    }
}
