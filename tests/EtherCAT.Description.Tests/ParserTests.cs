/*
 * Tests the ESI parser that builds an EcDescription from an XmlReader or a file path, checking
 * each section of a device description against the values the example document holds. Most tests
 * go through the Esi helper on that document. A few build small inline documents with Esi.Tiny or
 * literal XML to pin edge cases: duplicate group types, product data given only as Type text,
 * objects without an index, and unknown elements. Doc calls Esi.Read on each use, so no test
 * reuses another's parsed result. ProfileChannelsAndObjectDictionary keeps the manager it passes
 * in so it can look up the data types registered while parsing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.Extensions.Logging;
using Privalix;
using TwinCAT.TypeSystem;
using Xunit;

namespace EtherCAT.Description.Tests;

/// <summary>EcDescription on a reader over Data/ExampleAutomation.xml or a small inline document.</summary>
public class ParserTests
{
    /// <summary>
    /// Identity expected of the first device of the example document: vendor ID, product code and
    /// revision code, compared in VendorOfTheDocument, DeviceTypeAndReferences and elsewhere.
    /// </summary>
    const int Vendor = 0xE51, Code = 0x03F03052, Rev = 0x00100000;
    /// <summary>
    /// The vendor gives only Id 2, and the device has no product attributes, only Type text made by
    /// ProductInfoConverter for product 0x10, revision 3, vendor 2. Tests use it to show that the
    /// parser reads both numbers back from that text and resolves a UniqueID from the bare vendor
    /// ID.
    /// </summary>
    static readonly string Vendor2Doc = "<EtherCATInfo><Vendor><Id>2</Id></Vendor><Descriptions><Devices><Device><Type>" +
        ProductInfoConverter.Convert(0x10, 3, 2) + "</Type></Device></Devices></Descriptions></EtherCATInfo>";

    static EcDescription Doc() => Esi.Read("ExampleAutomation.xml");
    /// <summary>
    /// The first device is the one the Vendor, Code and Rev constants describe.
    /// </summary>
    static EcSlaveDevice Device() => Doc().Descriptions.Devices.First();

    [Fact]
    public void ReadsDocumentFromReader()
    {
        // Tiny wraps the fragment in a one-device document for the given vendor and product code;
        // the '#x' prefix marks hex, so the index must read back as 0x6000.
        var doc = Esi.ReadXml(Esi.Tiny(Vendor, 0x00ABCDEF, "<TxPdo Sm='3'><Index>#x1A00</Index><Name>In</Name>" +
            "<Entry><Index>#x6000</Index><SubIndex>1</SubIndex><BitLen>8</BitLen><Name>Value</Name><DataType>USINT</DataType></Entry></TxPdo>"));
        // Neither the version nor the name 'Tiny device' appears in the fragment, so both come
        // from the surrounding Tiny document.
        Assert.Equal(new Version(1, 2), doc.Version);
        var device = Assert.Single(doc.Descriptions.Devices);
        Assert.Equal((0x00ABCDEF, "Tiny device"), (device.ProductCode, device.Name.FallbackText));
        var e = Assert.Single(Assert.Single(device.TxPdos).Entries);
        Assert.Equal((0x6000, 1, 8, "Value", "USINT"), (e.Index.Value, e.SubIndex, e.BitLen, e.Name.FallbackText, e.DataTypeRef.Name));

        var rich = Doc();
        Assert.Equal(new[] { "EXA-ESI-0001" }, rich.InfoReferences);
        // The example document holds two groups, two devices and two modules.
        Assert.Equal((2, 2, 2), (rich.Descriptions.Groups.Count, rich.Descriptions.Devices.Count, rich.Descriptions.Modules.Count));
    }

    [Fact]
    public void WrongRootElementIsRejectedAtOnce()
    {
        using var reader = XmlReader.Create(new StringReader("<EtherCATInfoX Version='1.0'><Vendor/></EtherCATInfoX>"));
        // The constructor is handed a reader already on the root element, so it must check that
        // element's name itself.
        reader.MoveToContent();
        Assert.Throws<XmlException>(() => new EcDescription(Esi.Manager(), reader));
        // The reader still sits on the bad root, which shows the constructor threw before reading
        // any further.
        Assert.Equal("EtherCATInfoX", reader.Name);
    }

    [Fact]
    public void VendorOfTheDocument()
    {
        var v = Doc().Vendor;
        Assert.Equal((Vendor, "ExampleAutomation", "Example Automation GmbH"), (v.ID, v.UniqueID, v.Name.FallbackText));
        Assert.Equal((new Uri("https://example.com/esi"), "<Note>vendor</Note>"), (v.DescriptionUrl, v.VendorSpecificXml));
        // Vendor2Doc has no UniqueID element, so this value can only come from a lookup by the
        // numeric ID 2.
        Assert.Equal("Example Industrial Systems Ltd", Esi.ReadXml(Vendor2Doc).Vendor.UniqueID);
        Assert.Equal("Sample Drives AG", Esi.Read("SecondVendor.xml").Vendor.UniqueID);
    }

    [Fact]
    public void GroupsAndTheDeviceGroup()
    {
        var doc = Doc();
        // Groups are keyed by their Type text.
        var g = doc.Descriptions.Groups.Lookup("ExDigIn");
        Assert.Equal((2, "ExIO", "Digital inputs"), (g.SortOrder, g.ParentGroup, g.Name.FallbackText));
        // Same, not Equal: the device's Group is resolved to the very object held in the group
        // collection.
        Assert.Same(g, doc.Descriptions.Devices.First().Group);
        string twice = "<EtherCATInfo><Descriptions><Groups><Group><Type>A</Type></Group><Group><Type>A</Type></Group></Groups></Descriptions></EtherCATInfo>";
        // Two groups with the same Type must fail the whole read; ThrowsAny accepts any
        // ArgumentException subtype.
        Assert.ThrowsAny<ArgumentException>(() => Esi.ReadXml(twice));
    }

    [Fact]
    public void DeviceTypeAndReferences()
    {
        var d = Device();
        var t = d.Type;
        Assert.Equal((Code, Rev, "EX1008", "ExClass", true, 2), (t.ProductCode, t.RevisionCode, t.Name, t.TcSmClass, t.UseLdrLwr, t.ModulePdoGroup));
        Assert.Equal((false, Vendor, 0), (d.Invisible, d.VendorID, d.ProductSerialNumber));
        // FullRevisionString is built from the three identity numbers, so it must match the
        // converter's output for them exactly.
        Assert.Equal(ProductInfoConverter.Convert(Code, Rev, Vendor), d.FullRevisionString);
        Assert.Equal(d.FullRevisionString, d.Revision);
        var hide = Assert.Single(d.HideTypes);
        Assert.Equal((Code, 0x000F0000), (hide.ProductCode, hide.RevisionCode));
        var alt = Assert.Single(d.AlternativeTypes);
        Assert.Equal((0x03F13052, 0x00200000), (alt.ProductCode, alt.RevisionCode));
        var named = Esi.ReadXml(Vendor2Doc).Descriptions.Devices.First();
        // With no ProductCode or RevisionNo attributes, these come only from parsing the Type text
        // back.
        Assert.Equal((0x10, 3), (named.ProductCode, named.ProductRevisionNumber));
        // Both HideTypes carry only ProductRevision text, for products 0x20 and 0x30.
        var byName = Esi.ReadXml(Esi.Tiny(Vendor, 1, "<HideType ProductRevision='" + ProductInfoConverter.Convert(0x20, 1, Vendor) +
            "'/><HideType ProductRevision='" + ProductInfoConverter.Convert(0x30, 1, Vendor) + "'/>")).Descriptions.Devices.First().HideTypes;
        // If the text were ignored, both would parse to the same empty value; distinct results
        // prove each string is decoded.
        Assert.NotEqual(byName.First(), byName.Last());
    }

    [Fact]
    public void InfoWithEtherCATControllerAndWhatFollowsIt()
    {
        var i = Device().SlaveInfo;
        Assert.Equal((0x1000, 4, 3), (i.EtherCATController.DpramSize, i.EtherCATController.SmCount, i.EtherCATController.FmmuCount));
        Assert.Equal(90, i.EBusCurrent);
        var sm = i.StateMachine;
        Assert.Equal((2000, 9000, 5000, 200, true, false), (sm.PreopTimeout, sm.SafeopOpTimeout, sm.BackToInitTimeout, sm.BackToSafeopTimeout, sm.StartToSafeOp, sm.StartToInit));
        Assert.Equal((100, 2000), (i.Mailbox.RequestTimeout, i.Mailbox.ResponseTimeout));
        // Port types are nullable, so a port without a Type would appear here as null rather than
        // being dropped.
        Assert.Equal(new PortType?[] { PortType.EBUS, PortType.MII }, i.Ports.Select(p => p.Type));
        Assert.Equal(("IN", 10, "RJ45"), (i.Ports.First().Label, i.Ports.First().RxDelay, i.Ports.Last().Connector));
        var eu = Assert.Single(i.ExecutionUnits);
        Assert.Equal((ExecutionUnitType.PRIMARY, 5), (eu.Type, eu.TxDelay));
        // Both settings are nullable; Value throws if the element was missing, so this also
        // asserts presence.
        Assert.Equal((BackupParameterSupport.MANUAL_STORAGE, StationAliasSupport.REGISTER_SUPPORT), (i.BackupParameterSupport.Value, i.StationAliasSupported.Value));
        Assert.Equal(new[] { ErrorHandlingSupport.PDOSTATE_SUPPORTED }, i.ErrorHandlingSupport);
        var f = Assert.Single(i.DeviceFeatures);
        var r = Assert.Single(f.Registers);
        Assert.Equal(("Watchdog", "on", 1040, 2, 3), (f.Name, f.Value, r.StartAddress, r.Length, r.BitMask));
    }

    [Fact]
    public void Pdos()
    {
        var d = Device();
        var tx = Assert.Single(d.TxPdos);
        // Excludes and Index values are read from '#x' hex text like the other indices.
        Assert.Equal((true, true, 3, 0x1A00, "Channel 1"), (tx.Fixed, tx.Mandantory, tx.Sm, tx.Index.Value, tx.Name.FallbackText));
        Assert.Equal(0x1A01, Assert.Single(tx.Excludes).Value);
        var e = tx.Entries.Last();
        // DScale and SwapData are attributes on the entry's DataType element and end up on
        // DataTypeRef alongside the type name.
        Assert.Equal((0x6000, 2, 16, "INT", "0-10", true), (e.Index.Value, e.SubIndex, e.BitLen, e.DataTypeRef.Name, e.DataTypeRef.DScale, e.DataTypeRef.SwapData));
        // The RxPdo index carries a DependOnSlot flag, which the TxPdo lacks.
        Assert.True(Assert.Single(d.RxPdos).Index.DependOnSlot);
    }

    [Fact]
    public void SyncManagersFmmusSyncUnitsEscAndDc()
    {
        var d = Device();
        var mbx = d.SyncManagers.First();
        // These are the first sync manager's values; the last one carries the Watchdog flag
        // checked next.
        Assert.Equal((0x22, 0x100, 0x80, 0x1000, 0x26, 1, "MBoxOut"), (mbx.MinValue, mbx.MaxValue, mbx.DefaultSize, mbx.StartAddress, mbx.ControlByte, mbx.Enable, mbx.Value));
        Assert.True(d.SyncManagers.Last().Watchdog);
        Assert.Equal(("Inputs", 3, true), (d.Fmmus.Last().Name, d.Fmmus.Last().Sm, d.Fmmus.Last().OpOnly));
        var su = Assert.Single(d.SyncUnits);
        Assert.Equal((true, "Su0"), (su.SeperateSyncUnit, su.Value));
        Assert.Equal((0x1234, "<Esc>x</Esc>"), (d.EscConfiguration.Reg0108, d.EscConfiguration.VendorSpecificXml));
        var op = Assert.Single(d.DistributedClockSettings.OpModes);
        // Each Sync0 timing element keeps its own attributes, such as Factor on the cycle time and
        // Input on the shift time.
        Assert.Equal(("DC", 0x300, 1, true), (op.Name, op.AssignActivate, op.CycleTimeSync0.Factor, op.ShiftTimeSync0.Input));
        var sm = Assert.Single(op.Sms);
        var pdo = Assert.Single(sm.PDOs);
        Assert.Equal((3, 1, 100, 0x1A00, 1), (sm.No, sm.SyncType, sm.ShiftTime.MinAfterSync, pdo.PdoIndex, pdo.OSFac));
    }

    [Fact]
    public void MailboxProtocolsAndInitCommands()
    {
        var m = Device().MailboxProtocols;
        Assert.Equal((true, true, true), (m.DataLinkLayer, m.AoE.AdsRoute, m.EoE.IP));
        var aoe = Assert.Single(m.AoE.InitCommands);
        // The init command's hex data text becomes raw bytes, two here.
        Assert.Equal(new byte[] { 1, 2 }, aoe.Data);
        Assert.Equal(new[] { Transition.PS }, aoe.Transitions);
        // IsType checks the exact subclass, so EoE commands must be built as EoEInitCommand, not
        // as the base type.
        var eoe = Assert.IsType<EoEInitCommand>(Assert.Single(m.EoE.InitCommands));
        Assert.Equal((true, "2"), (eoe.Mac, eoe.Type));
        Assert.Equal((true, true, 2), (m.CoE.SdoInfo, m.CoE.PdoAssign, m.CoE.Ds402Channels));
        var obj = Assert.Single(m.CoE.Objects);
        Assert.Equal((0x8000, 1), (obj.Index, obj.SubIndex));
        Assert.Equal(new byte[] { 0x0A, 0 }, obj.Data);
        var coe = Assert.IsType<CoEInitCommand>(Assert.Single(m.CoE.InitCommands));
        // Transitions keep the order the document lists them in.
        Assert.Equal(new[] { Transition.IP, Transition.PS }, coe.Transitions);
        Assert.Equal((true, 0x1C12, 0, "clear"), (coe.Fixed, coe.Index, coe.SubIndex, coe.Comment));
        var soe = Assert.IsType<SoEInitCommand>(Assert.Single(m.SoE.InitCommands));
        Assert.Equal((2, 1, 0x20), (m.SoE.ChannelCount, soe.Chn, soe.Idn));
        // FoE is checked only for presence.
        Assert.NotNull(m.FoE);
    }

    [Fact]
    public void ProfileChannelsAndObjectDictionary()
    {
        var manager = Esi.Manager();
        // The manager is passed explicitly so the data types it collects can be looked up after
        // the read.
        var p = Assert.Single(Esi.Read("ExampleAutomation.xml", manager).Descriptions.Devices.First().Profiles);
        Assert.Equal((5001, 2), (p.UniqueID, p.ChannelCount));
        var ch = Assert.Single(p.Channels);
        Assert.Equal((true, 5001, "Ch 1"), (ch.OverwrittenByModule, ch.ProfileNo, ch.DisplayName.FallbackText));
        var o = Assert.Single(p.Dictionary.OfflineObjects);
        Assert.Equal((0x1018, true, "Identity", "DT1018EX", 48), (o.Index, o.DependOnSlot, o.Name.FallbackText, o.Type, o.BitSize));
        // The Vendor ID sub item's default value must parse to the number held in the Vendor
        // constant.
        Assert.Equal(("Vendor ID", Vendor), (o.Info.SubItems.Last().FieldName, o.Info.SubItems.Last().Info.DefaultValue));
        Assert.Equal(("ro", ObjectFlagsCategory.m, ObjectFlagsPDOMapping.T, ObjectFlagsTransition.IP), (o.Flags.Access, o.Flags.Category, o.Flags.PdoMapping, o.Flags.Transition));
        // Types named in the dictionary are registered with the manager under their names, with
        // categories such as Struct and Enum.
        Assert.Equal(DataTypeCategory.Struct, manager.LookupType("DT1018EX").Category);
        Assert.Equal(DataTypeCategory.Enum, manager.LookupType("DT0800EX").Category);
        // The first Object has no Index at all; it must read as index 0 and must not stop the
        // second object from being read.
        var objects = Esi.ReadXml(Esi.Tiny(Vendor, 1, "<Profile><Dictionary><Objects><Object/><Object><Index>#x2000</Index>" +
            "<Name>Second</Name></Object></Objects></Dictionary></Profile>")).Descriptions.Devices.First().Profiles.First().Dictionary.OfflineObjects;
        Assert.Equal(new[] { 0, 0x2000 }, objects.Select(x => x.Index));
    }

    [Fact]
    public void Eeprom()
    {
        var e = Device().Eeprom;
        Assert.Equal((true, 2048), (e.AssignToPdi, e.ByteSize));
        Assert.Equal(new byte[] { 0x08, 0x0E, 0x00, 0x44 }, e.ConfigData);
        var c = Assert.Single(e.Categories);
        Assert.Equal((EepromCatNo.GeneralInfo, EepromCategoryType.UINT), (c.CatNo, c.Type));
        // BitConverter uses machine byte order, so on a little-endian machine 258 is expected as
        // the bytes {0x02, 0x01}.
        Assert.Equal(BitConverter.GetBytes((ushort)258), c.Data);
    }

    [Fact]
    public void ModulesAndSlots()
    {
        var doc = Doc();
        // Modules can be looked up by numeric ident here and by type name below.
        var mod = doc.Descriptions.Modules.Lookup(0x1001);
        Assert.Equal(("EXM-DI2", "ExIn", "2Ch. input module"), (mod.Type.Name, mod.Type.ModuleClass, mod.Name.FallbackText));
        Assert.True(Assert.Single(mod.TxPdo).Index.DependOnSlot);
        // A module's CoE init command carries its own OverwrittenByModule flag.
        Assert.True(Assert.IsType<CoEInitCommand>(Assert.Single(mod.Mailbox.CoE.InitCommands)).OverwrittenByModule);
        Assert.Equal(0x1002, doc.Descriptions.Modules.Lookup("EXM-DO2").Type.ModuleIdent);
        var s = doc.Descriptions.Devices.First().SlotInformation;
        Assert.Equal((4, 2, 16, IdentifyModuleBy.ModuleIdent), (s.MaxSlotCount, s.MaxSlotGroupCount, s.SlotIndexIncrement, s.IdentifyModuleBy));
        var slot = Assert.Single(s.Slots);
        Assert.Equal(("1", 4, SlotViewType.SLOT, "Slot"), (slot.SlotGroup, slot.MaxInstances, slot.ViewType, slot.Name.FallbackText));
        var ident = Assert.IsType<ModuleIdent>(slot.ModuleSpecs.First());
        var cls = Assert.IsType<ModuleClass>(slot.ModuleSpecs.Last());
        // 3665 is 0xE51, so the module class names the same vendor as the Vendor constant.
        Assert.Equal((0x1001, true, "ExIn", 3665), (ident.ID, ident.Default, cls.Class, cls.VendorID));
        var g = Assert.Single(s.ModulePdoGroups);
        Assert.Equal((4, 1, "In"), (g.Alignment, g.TxPdo, g.Name));
    }

    [Fact]
    public void PhysicsOfTheDevice()
    {
        var terminal = Device().Physics;
        // The physics string has three letters and reports three used ports; ToString gives back
        // the text it was parsed from.
        Assert.Equal((true, false, true, true, 3, "KKY"), (terminal.IsTerminal, terminal.IsCoupler, terminal.HasEBusBackplane, terminal.HasSubNet, terminal.UsedPorts, terminal.ToString()));
        // Parse also works without a device; this two-letter string gives a coupler with no
        // subnet.
        var coupler = Physics.Parse("YY");
        Assert.Equal((true, false, false), (coupler.IsCoupler, coupler.HasSubNet, coupler.IsEmpty));
        // The last device has no physics text, so its Physics reports IsEmpty instead of being
        // null.
        Assert.True(Doc().Descriptions.Devices.Last().Physics.IsEmpty);
    }

    [Fact]
    public void LabelLanguages()
    {
        var name = Device().Name;
        Assert.Equal(("EX1008 8K. Digitaleingang", "EX1008 8Ch. digital input"), (name.GetText(1031), name.GetText(1036)));
        Assert.Equal("EX1008 8Ch. digital input", name.ToString());
        // Text follows CurrentUICulture, a process-visible setting, so it is saved here and
        // restored in finally even if the assert fails.
        var ui = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            Assert.Equal("EX1008 8K. Digitaleingang", name.Text);
        }
        finally { CultureInfo.CurrentUICulture = ui; }
    }

    [Fact]
    public void TracesWarningsButNotInformation()
    {
        // TempFolder is disposed at the end of the test, which removes the written file.
        using var dir = new TempFolder();
        // Bogus18 is an element the parser does not know; reading it should raise one warning.
        dir.Write("t.xml", Esi.Tiny(Vendor, 0x0777, "<Info><Bogus18/></Info>"));
        new EcDescription(Esi.Manager(), Path.Combine(dir.Path, "t.xml"));
        // LogCapture collects entries from every test, so only entries naming this element or this
        // folder count.
        var mine = LogCapture.Entries.Where(e => e.Category == "EcDescriptionsTraceSource" && (e.Text.Contains("Bogus18") || e.Text.Contains(dir.Path)));
        // Single means exactly one matching entry: the warning, and no information-level line
        // naming the file.
        Assert.Equal(LogLevel.Warning, Assert.Single(mine).Level);
    }
}
