using System;
using System.Reflection;

namespace Client.Tests
{
    /// <summary>
    /// Sets a script's serialized field, as a scene or prefab would.
    /// </summary>
    static class Fields
    {
        public static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo info = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(field);
        }
    }
}
