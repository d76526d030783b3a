// A fresh start of the program for each Game.New: the game scripts keep their state in static fields, which a
// new process would have at their initial values. The first call records them, later calls put them back.
using System.Collections.Generic;
using System.Reflection;

public static class Statics
{
    static Dictionary<FieldInfo, object> initial;

    public static void Restore()
    {
        var flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        if (initial == null)
        {
            initial = new Dictionary<FieldInfo, object>();
            foreach (System.Type type in typeof(MainManager).Assembly.GetTypes())
            {
                if (type.IsGenericTypeDefinition) continue;
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo f in type.GetFields(flags))
                    if (!f.IsLiteral && !f.IsInitOnly) initial[f] = Copy(f.GetValue(null));
            }
            return;
        }
        foreach (var pair in initial) pair.Key.SetValue(null, Copy(pair.Value));
    }

    static object Copy(object value)
    {
        return value is System.Array array ? array.Clone() : value;
    }
}
