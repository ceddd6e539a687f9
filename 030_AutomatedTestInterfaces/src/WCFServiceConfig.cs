using System.Linq;

namespace AutomatedTestInterfaces
{
    public static class WCFServiceConfig
    {
        public static string BaseAddress { get { return @"net.pipe://localhost/" + ScriptInstance; } }
        public static string ServiceAddress { get { return @"ScriptTarget"; } }

        public static string EndpointAddress { get { return string.Join("/", BaseAddress, ServiceAddress); } }

        // GUID as instance name to ensure that we talk to the correct instance of the GUI
        const string ScriptInstance = @"22CCC3B4-6168-493A-88EE-05A2FBC8B619"; // Do not change, this will break the startup-communication!
    }
}
