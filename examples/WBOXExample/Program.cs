// Example host of the WBOX plug-in, doing the host's part and no more: it registers the plug-in's
// translations, points PluginEnv.PLCComm at a WBOX device stand-in, reads the settings, changes
// them, writes them, and reads them back.
using System;
using PeltaRo.XCPLC.Plugins.Utility;
using PeltaRo.XCPLC.Plugins.WBOX.ConfigData;

static class Program
{
    static void Show(WBOXConfigData cfg)
    {
        Console.WriteLine("  IP {0} (automatic: {1}), mask {2}, gateway {3}, Wi-Fi {4}",
            cfg.General.IP, cfg.General.IsAuto, cfg.General.SubnetMask, cfg.General.DefaultGateway, cfg.General.Data_Wifi.SSID);
        Console.WriteLine("  remote {0} over port {1}, server {2} / {3}", cfg.Remote.Data_SLP.EnableRemote,
            cfg.Remote.Data_SLP.RemoteCommNum, cfg.Remote.Data_SLP.ServerIP, cfg.Remote.Data_SLP.ServerDomainName);
    }

    static void Main()
    {
        foreach (Type type in typeof(WBOXConfigData).Assembly.GetTypes())
        {
            if (typeof(Ii18n).IsAssignableFrom(type))
                ((Ii18n)Activator.CreateInstance(type)).Init();
        }
        PluginEnv.PLCComm = new MemoryDeviceComm("WBOX");

        WBOXConfigData cfg = new WBOXConfigData();
        cfg.ReadFromDevice();
        Show(cfg);

        cfg = new WBOXConfigData();
        cfg.General.IP = "169.254.10.20";
        cfg.General.SubnetMask = "255.255.0.0";
        cfg.General.DefaultGateway = "169.254.0.1";
        cfg.General.Data_Wifi.SSID = "workshop";
        cfg.General.Data_Wifi.Password = "secret12";
        cfg.WriteToDevice();

        cfg = new WBOXConfigData();
        cfg.ReadFromDevice();
        Show(cfg);
    }
}
