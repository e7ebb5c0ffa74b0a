// Stand-in for the UnityScript runtime libraries (Boo.Lang.Runtime, UnityScript.Lang) that the scripts
// decompiled from UnityScript call: only the members that src/ calls.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType) => toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object value) => ((IEnumerable)value).GetEnumerator();

        // Writes a changed value type back into the collection; a Transform is a reference: nothing to write.
        public static void Update(IEnumerator enumerator, object newValue) { }
    }
}
