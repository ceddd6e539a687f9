namespace RelayRecorder
{
    // What the XAML markup compiler generates for AboutWindow.xaml (an empty Window): the build here has no
    // markup compiler, so this partial stands in for obj/AboutWindow.g.cs.
    public partial class AboutWindow
    {
        public void InitializeComponent()
        {
        }
    }
}
