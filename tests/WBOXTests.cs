/*
 * Tests the WBOX plug-in's configuration against a device held in memory. Each test writes
 * settings, or reads them, through WBOXConfigData, which reaches the device only through
 * PluginEnv.PLCComm. A test then reads the same settings back with a fresh object, or reads the
 * raw registers. The constructor has to set up the plug-in's translations and the device before a
 * test uses the configuration. A device that reports itself as something other than a WBOX makes
 * reading print an error, while writing throws.
 */
using System;
using System.IO;
using PeltaRo.XCPLC.Plugins.Utility;
using PeltaRo.XCPLC.Plugins.WBOX.ConfigData;
using Xunit;

namespace PeltaRo.Tests
{
    public class WBOXTests
    {
        // as the host does: the plug-in's translations, then the device it is connected to
        public WBOXTests()
        {
            // Every Ii18n type in the plug-in's assembly is created and initialised, so messages
            // such as the "not a WBOX" text are there.
            foreach (Type type in typeof(WBOXConfigData).Assembly.GetTypes())
            {
                if (typeof(Ii18n).IsAssignableFrom(type))
                    ((Ii18n)Activator.CreateInstance(type)).Init();
            }
            // xUnit builds a new instance for each test, so each test starts with its own
            // in-memory WBOX.
            PluginEnv.PLCComm = new MemoryDeviceComm("WBOX");
        }

        [Fact]
        public void SettingsWrittenAreReadBackEqual()
        {
            WBOXConfigData cfg = new WBOXConfigData();
            cfg.General.IP = "169.254.10.20";
            cfg.General.SubnetMask = "255.255.0.0";
            cfg.General.DefaultGateway = "169.254.0.1";
            cfg.General.Data_Wifi.SSID = "workshop";
            cfg.General.Data_Wifi.Password = "secret12";
            cfg.Remote.Data_SLP.EnableRemote = false;
            cfg.Remote.Data_SLP.RemoteCommNum = 3;
            cfg.Advanced.Data_AppInfo.Regs[19] = 5;
            // The values are written from one object and read into a new one, so they can only
            // come back through the device.
            cfg.WriteToDevice();

            WBOXConfigData back = new WBOXConfigData();
            back.ReadFromDevice();
            Assert.Equal(new[] { "169.254.10.20", "255.255.0.0", "169.254.0.1", "workshop", "secret12" },
                new[] { back.General.IP, back.General.SubnetMask, back.General.DefaultGateway, back.General.Data_Wifi.SSID, back.General.Data_Wifi.Password });
            Assert.False(back.Remote.Data_SLP.EnableRemote);
            Assert.Equal(3, back.Remote.Data_SLP.RemoteCommNum);
            // The device password and server name were never set, yet they read back as these
            // defaults, so the write sends them too.
            Assert.Equal("12345678", back.Remote.Data_SLP.DevPsw);
            Assert.Equal(SLP_Config.SERVER_DOMAIN_NAME, back.Remote.Data_SLP.ServerDomainName);
            Assert.Equal(5, back.Advanced.Data_AppInfo.Regs[19]);
        }

        [Fact]
        public void DeviceThatIsNotAWBOXGivesItsMessage()
        {
            PluginEnv.PLCComm = new MemoryDeviceComm("XD5");
            TextWriter console = Console.Out;
            StringWriter shown = new StringWriter();
            // Reading a device of the wrong kind prints its message instead of throwing, so the
            // console is captured; the finally restores it even if the read throws.
            Console.SetOut(shown);
            try
            {
                new WBOXConfigData().ReadFromDevice();
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal("Error: This device is not a WBOX" + Environment.NewLine, shown.ToString());
            // Writing to the same device throws instead, with the same text.
            Exception e = Assert.Throws<Exception>(() => new WBOXConfigData().WriteToDevice());
            Assert.Equal("This device is not a WBOX", e.Message);
        }

        [Fact]
        public void AutomaticAddressWritesZeros()
        {
            WBOXConfigData cfg = new WBOXConfigData();
            cfg.General.IP = "169.254.10.20";
            cfg.WriteToDevice();
            cfg.General.IsAuto = true;
            // The address was first written as a real value, so the zeros that follow can only
            // come from IsAuto.
            cfg.WriteToDevice();

            // the network port (2) keeps its address in the second and third register of both blocks
            short[] regs = new short[16];
            // Sixteen registers from 300 cover both blocks; if each block is eight registers long,
            // indices 9 and 10 are the second and third registers of the second block.
            PluginEnv.PLCComm.Read(XCPLCRegType.REG4X, 300, regs);
            Assert.Equal(new short[4], new[] { regs[1], regs[2], regs[9], regs[10] });
            WBOXConfigData back = new WBOXConfigData();
            back.ReadFromDevice();
            // Zeros in those registers read back as automatic addressing.
            Assert.True(back.General.IsAuto);
        }
    }
}
