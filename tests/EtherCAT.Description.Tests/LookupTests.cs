/*
 * Tests the lookup of device descriptions loaded from two description files. One
 * LoadedDescriptions fixture loads them once from a temporary folder and is shared by every test
 * in LookupTests. The tests look devices up by product code, revision and vendor, and by product
 * name string; they also look up vendors and groups. The removal test works on descriptions from
 * Esi.Read rather than on the shared fixture.
 */
using System;
using System.Linq;
using Privalix;
using Xunit;

namespace EtherCAT.Description.Tests;

/// <summary>ExampleAutomation.xml and SecondVendor.xml loaded once.</summary>
public sealed class LoadedDescriptions : IDisposable
{
    readonly TempFolder _dir = new("ExampleAutomation.xml", "SecondVendor.xml");
    public EcDescriptions D { get; }
    public LoadedDescriptions() => D = Esi.Load(_dir.Path);
    public void Dispose() => _dir.Dispose();
}

/// <summary>Finding a device by product code and revision, and the collections' keys.</summary>
public class LookupTests : IClassFixture<LoadedDescriptions>
{
    const int Vendor = 0xE51, Code = 0x03F03052;
    readonly EcDescriptions D;
    public LookupTests(LoadedDescriptions loaded) => D = loaded.D;

    [Fact]
    public void GetDeviceDescriptionExactOrAnotherRevision()
    {
        Assert.Equal(0x00110000, D.GetDeviceDescription(Code, 0x00110000, 0, Vendor).ProductRevisionNumber);
        // Revision 0x00120000 is asked for, and the lookup yields revision 0x00100000 instead.
        Assert.Equal(0x00100000, D.GetDeviceDescription(Code, 0x00120000, 0, Vendor).ProductRevisionNumber);
        Assert.Null(D.GetDeviceDescription(0x0BAD, 1, 0, Vendor));
    }

    [Fact]
    public void IsAvailableAndCollectionKeys()
    {
        Assert.Equal((true, false, false), (D.IsAvailable(Code, Vendor), D.IsAvailable(0, Vendor), D.IsAvailable(0x0BAD, Vendor)));
        // Vendor 0xF0F, product 0x64 and revision 1 give the key
        // "V0x00000F0F-P0x00000064-R0x00000001".
        string key = ProductInfoConverter.Convert(0x64, 1, 0xF0F);
        Assert.Equal("SD100", D.Devices[key].Type.Name);
        Assert.Null(D.Devices.Lookup("no such device"));
        Assert.Equal(2, D.Devices.Lookup(Code, Vendor).Count);
        Assert.Equal("Sample Drives AG", D.Vendors.Lookup(0xF0F).Name.FallbackText);
        Assert.Equal("Drives", D.Groups.Lookup("SdDrive").Name.FallbackText);
    }

    [Fact]
    public void RemovedDeviceIsNoLongerFoundByIdentity()
    {
        var devices = Esi.Read("ExampleAutomation.xml").Descriptions.Devices;
        var device = devices.Lookup(Code, 0x00100000, 0, Vendor);
        Assert.True(devices.Remove(device));
        Assert.Null(devices.Lookup(Code, 0x00100000, 0, Vendor));
        Assert.Null(devices.Lookup(device.FullRevisionString));
        // After the removal, only revision 0x00110000 remains under this product code and vendor.
        Assert.Equal(0x00110000, Assert.Single(devices.Lookup(Code, Vendor)).ProductRevisionNumber);
    }
}
