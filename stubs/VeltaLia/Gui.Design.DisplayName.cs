// Stand-in for the host's property grid attribute (VeltaLia.Gui.Design): the name a parameter is shown under.
namespace VeltaLia.Gui.Design
{
    using System;

    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayNameAttribute : Attribute
    {
        public DisplayNameAttribute(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; private set; }
    }
}
