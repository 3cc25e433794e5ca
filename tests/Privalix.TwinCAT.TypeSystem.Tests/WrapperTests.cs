/*
 * Tests the managed wrappers over a native type-system library: reference counting on handles,
 * translation of native errors into exceptions, interface casts, event subscription, and
 * marshalling of strings, arrays and variants. HandleTests.Refs reads a handle's count without
 * changing it. MarshallingTests reuses it to show that an ArrayWrapper holds, and later drops, its
 * own references to the objects it carries. Each test creates and disposes its own provider and
 * collections, so the counts it checks are not affected by other tests.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace Privalix.TwinCAT.TypeSystem.Tests
{
    public class HandleTests
    {
        // AddHandle and ReleaseHandle answer the new reference count.
        internal static int Refs(IntPtr h)
        {
            // Adding and then releasing leaves the count unchanged, so the value returned is the
            // count before the call. For a fresh collection, AddHandle makes it 2 and
            // ReleaseHandle answers 1.
            Native.TcTypeSystemLib_AddHandle(h);
            return Native.TcTypeSystemLib_ReleaseHandle(h);
        }

        [Fact]
        public void HandleOwnerBalancesAddAndReleaseAndDisposesOnce()
        {
            using var names = new TcStringCollection();
            // GetHandle lends the handle without adding a reference, so the count stays at the 1
            // the collection owns.
            var h = names.GetHandle();
            Assert.Equal(1, Refs(h));
            // Wrapping an existing handle adds a reference, making 2.
            var second = new TcStringCollection(h);
            Assert.Equal(2, Refs(h));
            second.Dispose();
            Assert.Equal(1, Refs(h));
            // A second Dispose must not release again; the first one cleared the handle to zero.
            second.Dispose();
            Assert.Equal(1, Refs(h));
            Assert.Equal(IntPtr.Zero, second.GetHandle());
            // Clone gets a separate native object with its own count of 1; sharing names' handle
            // would show 2.
            using var clone = (HandleOwner)names.Clone();
            Assert.Equal(1, Refs(clone.GetHandle()));
        }

        [Fact]
        public void NativeExceptionTakesTheNativeMessageElseFallsBack()
        {
            using var provider = new TcTypeSystemProvider();
            using var names = provider.CreateStringCollection();
            // Indexing an empty collection fails natively; the exception carries the native
            // HRESULT and the native message text.
            var e = Assert.Throws<NativeException>(() => names[3]);
            Assert.Equal(unchecked((int)0x80070057), e.HResult);
            Assert.Equal("index 3 is out of range (size 0)", e.Message);
            using var typeSystem = provider.CreateTypeSystem(TcTarget.TC_TARGET_32, "Errors");
            e = Assert.Throws<NativeException>(() => typeSystem.LoadTypesFromXmlString("<DataTypes/>", null));
            Assert.Equal(unchecked((int)0x80004001), e.HResult);
            // The native message for this failure begins with the name of the native function that
            // raised it.
            Assert.StartsWith("ITcTypeSystemEx_LoadTypesFromXmlString:", e.Message);

            // no native message for this code, and the generic one for E_FAIL: the standard exceptions
            Assert.IsType<InvalidOperationException>(Record.Exception(() => NativeException.Throw(unchecked((int)0x80131509))));
            Assert.IsType<COMException>(Record.Exception(() => NativeException.Throw(unchecked((int)0x80004005))));
        }

        [Fact]
        public void AsAndDynamicCastsAskTheNativeObject()
        {
            using var names = new TcStringCollection();
            names.AddItem("Axis");
            // The variant holds the collection as a native object; ToObject returns a generic
            // UnknownImpl over the same handle, not the original wrapper.
            using var variant = new VariantWrapper(names);
            using var unknown = (IUnknown)variant.ToObject();
            Assert.IsType<UnknownImpl>(unknown);
            Assert.Equal(names.GetHandle(), ((HandleOwner)unknown).GetHandle());

            // As asks the native object for the interface, so a plain IUnknown can still reach the
            // collection's members.
            Assert.Equal("Axis", unknown.As<ITcStringCollection>()[0]);
            Assert.True(unknown.Is<ITcStringCollection>(out var viaIs));
            Assert.Equal(1, viaIs.Size);
            // A direct cast works too, and calls through it change the same native collection, so
            // names now has two items.
            var cast = (ITcStringCollection)unknown;
            cast.AddItem("Drive");
            Assert.Equal(2, names.Size);
            // When the object already implements the interface, As returns that object itself.
            Assert.Same(names, names.As<ITcStringCollection>());

            // For an interface the native object lacks, As answers null and 'is' answers false,
            // but a direct cast throws.
            Assert.Null(unknown.As<ITcGuidCollection>());
            Assert.False(unknown is ITcGuidCollection);
            Assert.Throws<NotImplementedException>(() => (ITcGuidCollection)unknown);
        }

        [Fact]
        public void ReportLogReachesTheHandlerUntilItIsRemoved()
        {
            using var provider = new TcTypeSystemProvider();
            using var typeSystem = provider.CreateTypeSystem(TcTarget.TC_TARGET_64, "Events");
            var events = typeSystem.As<ITcTypeSystemEvents>();
            var messages = new List<string>();
            // The handler records sender name, mask and message, so one string shows all three.
            ITcTypeSystemEvents_OnReportLogEventHandler handler = (sender, mask, message) => messages.Add($"{sender.Name}/{mask}: {message}");

            events.OnReportLog += handler;
            // While the handler is attached, this failed load is reported through OnReportLog.
            Assert.Throws<NativeException>(() => typeSystem.LoadTypesFromXmlFile("First.xml"));
            events.OnReportLog -= handler;
            // After removal, this second failure must not reach the handler, which leaves exactly
            // one message.
            Assert.Throws<NativeException>(() => typeSystem.LoadTypesFromXmlFile("Second.xml"));

            var log = Assert.Single(messages);
            Assert.StartsWith("Events/3: ITcTypeSystemEx_LoadTypesFromXmlFile:", log);
            // Finalizers run first so that only live references are counted; a count of 1 means
            // the subscription left no extra reference on the type system.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Equal(1, Refs(((HandleOwner)typeSystem).GetHandle()));
        }
    }

    public class MarshallingTests
    {
        [Fact]
        public void StringWrapperRoundTripsTextEmptyAndNull()
        {
            const string text = "Grüße, 軸";
            using (var s = new StringWrapper(text))
            {
                // The native byte length equals the UTF-8 byte count, so non-ASCII text is stored
                // as UTF-8 and comes back unchanged.
                Assert.Equal(Encoding.UTF8.GetByteCount(text), Native.TcTypeSystemLib_StringHandleByteLength(s.m_str));
                Assert.Equal(text, s.ToString());
            }
            using (var s = new StringWrapper(""))
            {
                // An empty string still gets a native handle, yet reads back as null, just as a
                // null string does with a zero handle.
                Assert.NotEqual(IntPtr.Zero, s.m_str);
                Assert.Null(s.ToString());
            }
            using (var s = new StringWrapper(null))
            {
                Assert.Equal(IntPtr.Zero, s.m_str);
                Assert.Null(s.ToString());
            }
            using var names = new TcStringCollection();
            names.AddItem(text);
            names.AddItem("");
            Assert.Equal(text, names[0]);
            // An empty item in a collection reads back as null too, so callers cannot tell it from
            // a missing string.
            Assert.Null(names[1]);
        }

        [Fact]
        public void ArrayWrapperConvertsNumbersStringsBoolsAndHandles()
        {
            // Boundary values such as long.MaxValue and uint.MaxValue check that no narrowing or
            // sign change happens on the way through.
            using (var a = new ArrayWrapper(new long[] { 1, -2, long.MaxValue }))
            {
                a.ToArray(out long[] back);
                Assert.Equal(new long[] { 1, -2, long.MaxValue }, back);
            }
            using (var a = new ArrayWrapper(new uint[] { 7, uint.MaxValue }))
            {
                a.ToArray(out uint[] back);
                Assert.Equal(new uint[] { 7, uint.MaxValue }, back);
            }
            using (var a = new ArrayWrapper(new sbyte[] { -128, 5 }))
            {
                a.ToArray(out sbyte[] back);
                Assert.Equal(new sbyte[] { -128, 5 }, back);
            }
            using (var a = new ArrayWrapper(new double[] { 0.5, -1e300 }))
            {
                a.ToArray(out double[] back);
                Assert.Equal(new[] { 0.5, -1e300 }, back);
            }
            using (var a = new ArrayWrapper(new[] { "Axis", null, "Grüße" }))
                Assert.Equal(new[] { "Axis", null, "Grüße" }, a.ToStringArray());
            // Bools are stored one byte each, true as 0xFF and false as 0, and are read back here
            // as bytes.
            using (var a = new ArrayWrapper(new[] { true, false, true }))
            {
                a.ToArray(out byte[] back);
                Assert.Equal(new byte[] { 0xFF, 0, 0xFF }, back);
            }

            using var names = new TcStringCollection();
            using var ids = new TcGuidCollection();
            using (var a = new ArrayWrapper(new object[] { names, ids }))
            {
                // Putting a wrapper into the array adds a native reference, so names goes from 1
                // to 2.
                Assert.Equal(2, HandleTests.Refs(names.GetHandle()));
                // ToItfArray wraps each element handle in a new object that takes a further
                // reference, making 3; disposing the items gives those back.
                var items = a.ToItfArray<IUnknown>(h => new UnknownImpl(h));
                Assert.Equal(ids.GetHandle(), ((HandleOwner)items[1]).GetHandle());
                Assert.Equal(3, HandleTests.Refs(names.GetHandle()));
                foreach (var item in items)
                    item.Dispose();
            }
            // Once the array is disposed, only the collection's own reference is left.
            Assert.Equal(1, HandleTests.Refs(names.GetHandle()));

            // arrays the native side builds
            using var provider = new TcTypeSystemProvider();
            // Texts and language IDs are passed as parallel arrays and must read back in the same
            // order after the native side stores them.
            using var text = provider.CreateLangTxt("Hello", "T1", new[] { "Hallo", "Bonjour" }, new uint[] { 1031, 1036 });
            Assert.Equal(new[] { "Hallo", "Bonjour" }, text.Translations);
            Assert.Equal(new uint[] { 1031, 1036 }, text.TranslationsLcIds);
            Assert.Equal(("Hello", "T1"), (text.Text, text.TextId));
            using var index = provider.CreateIndex(2, new long[] { 3, 4 });
            Assert.Equal(new long[] { 3, 4 }, index.Indices);
            Assert.Equal(2, index.Dimension);
        }

        [Fact]
        public void VariantWrapperToObjectReadsScalarsStringsByRefAndArrays()
        {
            // Assert.Equal on boxed values also compares their types, so each scalar must come
            // back as the same CLR type, not widened.
            foreach (var value in new object[] { 42, (short)-3, 7UL, 2.5, 1.5f, true, (sbyte)-1, (byte)200, 9u })
                using (var v = new VariantWrapper(value))
                    Assert.Equal(value, v.ToObject());
            using (var v = new VariantWrapper("Grüße"))
                Assert.Equal("Grüße", v.ToObject());
            using (var v = new VariantWrapper())
                Assert.Null(v.ToObject());

            // Eight bytes is room for the largest value the cell holds here: a double or a
            // pointer.
            var cell = Marshal.AllocHGlobal(8);
            try
            {
                using var v = new VariantWrapper();
                Marshal.WriteInt32(cell, 1234);
                // With VT_BYREF set, ToObject reads through ptr; the same cell is reused for an
                // int, a double and then a string handle.
                Marshal.StructureToPtr(new Variant { vt = Variant.VARTYPE.VT_BYREF | Variant.VARTYPE.VT_I4, ptr = cell }, v.Pointer, false);
                Assert.Equal(1234, v.ToObject());
                Marshal.WriteInt64(cell, BitConverter.DoubleToInt64Bits(0.25));
                Marshal.StructureToPtr(new Variant { vt = Variant.VARTYPE.VT_BYREF | Variant.VARTYPE.VT_R8, ptr = cell }, v.Pointer, false);
                Assert.Equal(0.25, v.ToObject());
                using var s = new StringWrapper("by reference");
                // The cell holds the native string handle itself; s is disposed at the end of the
                // try block, before the cell is freed.
                Marshal.WriteIntPtr(cell, s.m_str);
                Marshal.StructureToPtr(new Variant { vt = Variant.VARTYPE.VT_BYREF | Variant.VARTYPE.VT_BSTR, ptr = cell }, v.Pointer, false);
                Assert.Equal("by reference", v.ToObject());
            }
            finally
            {
                Marshal.FreeHGlobal(cell);
            }

            using (var v = new VariantWrapper(new[] { 1, 2, 3 }))
                Assert.Equal(new[] { 1, 2, 3 }, v.ToObject());
            using (var v = new VariantWrapper(new ulong[] { ulong.MaxValue }))
                Assert.Equal(new ulong[] { ulong.MaxValue }, v.ToObject());
            using (var v = new VariantWrapper(new[] { "a", "b" }))
                Assert.Equal(new[] { "a", "b" }, v.ToObject());
            // A mixed object array keeps each element's type, and its null element as well.
            using (var v = new VariantWrapper(new object[] { 1, "two", 3.0, null }))
                Assert.Equal(new object[] { 1, "two", 3.0, null }, v.ToObject());

            // the same values after a copy on the native side
            using var provider = new TcTypeSystemProvider();
            // The native side copies the value it is given; replacing it with a scalar shows that
            // Value can change shape from array to double.
            using var nvp = provider.CreateNvp("Gain", new object[] { 5, "x" });
            Assert.Equal("Gain", nvp.Name);
            Assert.Equal(new object[] { 5, "x" }, nvp.Value);
            nvp.Value = 1.5;
            Assert.Equal(1.5, nvp.Value);
        }
    }
}
