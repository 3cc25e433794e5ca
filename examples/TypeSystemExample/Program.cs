/*
 * Shows the type system wrappers end to end: one provider creates a 64-bit type system and string,
 * GUID and index-range objects, prints them, then tries a native XML load.
 */
using System;
using System.Linq;
using Privalix.TwinCAT.TypeSystem;

using var provider = new TcTypeSystemProvider();
using var typeSystem = provider.CreateTypeSystem(TcTarget.TC_TARGET_64, "Example");
Console.WriteLine($"Type system '{typeSystem.Name}', target {typeSystem.Target}");

using var names = provider.CreateStringCollection();
foreach (var name in new[] { "Axis", "Drive", "Sensor", "Valve" })
    names.AddItem(name);
names.RemoveItem("Sensor");
Console.WriteLine($"Strings ({names.Size}): {string.Join(", ", Enumerable.Range(0, names.Size).Select(i => names[i]))}");

using var ids = provider.CreateGuidCollection();
for (int i = 0; i < 3; i++)
    ids.AddItem(Guid.NewGuid());
using var copy = ids.Clone();
// As<ITcGuidCollection> gives a typed view of the clone, whose Size and indexer are used below.
var guids = copy.As<ITcGuidCollection>();
Console.WriteLine($"Guids, read through a clone ({guids.Size}):");
for (int i = 0; i < guids.Size; i++)
    Console.WriteLine($"  {guids[i]}");

using var range = provider.CreateIndexRange(2, new long[] { 0, 1 }, new long[] { 3, 5 });
Console.WriteLine($"Index range: dimension {range.Dimension}, [{string.Join(", ", range.lBound)}] .. [{string.Join(", ", range.uBound)}], {range.ElementCount} elements");

try
{
    // A failing native call throws a NativeException that carries its HRESULT; catching it lets
    // the program report the failure and end normally.
    typeSystem.LoadTypesFromXmlFile("Types.xml");
}
catch (NativeException e)
{
    Console.WriteLine($"LoadTypesFromXmlFile refused (0x{e.HResult:X8}): {e.Message}");
}
