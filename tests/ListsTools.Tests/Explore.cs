using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElvoRix.MTpro;
using MTpro.Tests;
using Xunit;
using Xunit.Abstractions;

namespace ListsTools.Tests
{
    [Collection("MTpro")]
    public class Explore
    {
        private readonly ITestOutputHelper o;
        public Explore(MTproStart start, ITestOutputHelper o) { this.o = o; }

        bool Walk(object x, string path, int depth, HashSet<object> stack)
        {
            if (x == null) return false;
            Type t = x.GetType();
            if (t.IsPrimitive || t.IsEnum || x is string || t.IsValueType || x is Delegate || t.IsPointer) return false;
            if (depth > 40 || stack.Contains(x)) { o.WriteLine("CYCLE " + path); return true; }
            stack.Add(x);
            try {
            if (x is Array) { int i = 0; foreach (object e in (Array)x) { if (Walk(e, path + "[" + i + "]", depth + 1, stack)) return true; i++; } return false; }
            for (Type tt = t; tt != null && tt != typeof(object); tt = tt.BaseType)
                foreach (FieldInfo f in tt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!typeof(Delegate).IsAssignableFrom(f.FieldType) && Walk(f.GetValue(x), path + "." + f.Name + "(" + tt.Name + ")", depth + 1, stack)) return true;
            return false;
            } finally { stack.Remove(x); }
        }

        [Fact]
        public void Cabinet()
        {
            Host.Reset();
            var props = new FormAddElementProperties { Name = "Side", ElementType = FormAddElementElements.Cuboid, Length = 720, Width = 560, Thick = 19 };
            var en = AddElementFunc.CreateCuboid(props, "Side", 1, null);
            var obj = en.GetMegacadObject();
            o.WriteLine(obj == null ? "null" : obj.GetType().FullName);
            Walk(obj, "obj", 0, new HashSet<object>(new RefEq())); Assert.True(false);
        }
        class RefEq : IEqualityComparer<object> { public new bool Equals(object a, object b) { return ReferenceEquals(a, b); } public int GetHashCode(object a) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a); } }
    }
}
