using System;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;
using Xunit;

namespace Tests.Recorder
{
    // The WPF resources 041 names by pack URI (RelayUIFactory's merged dictionaries, CaptureAppConfig's icon), looked
    // up as WPF does: in the named assembly's .g.resources, under the lower-case path.
    public class RecorderResourcesTests
    {
        [Fact]
        public void PackUrisOfTheDictionariesAndTheIconResolve()
        {
            foreach (var uri in new[] { "/LiteRecorderRes;Component/Brushes.xaml", "/LiteRecorderRes;Component/Glyphs.xaml",
                "/LiteRecorderRes;Component/HighContrastBrushes.xaml", "/RelayRecorder;Component/TechSmithCapture.ico" })
            {
                var parts = uri.Substring(1).Split(new[] { ";Component/" }, StringSplitOptions.None);
                using (var stream = new ResourceManager(parts[0] + ".g", Assembly.Load(parts[0])).GetStream(parts[1].ToLowerInvariant()))
                {
                    Assert.True(stream != null && stream.Length > 0, uri);
                    if (uri.EndsWith(".xaml"))
                        Assert.Equal("ResourceDictionary", XDocument.Load(stream).Root.Name.LocalName);
                }
            }
        }
    }
}
