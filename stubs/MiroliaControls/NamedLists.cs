/*
 * Part of the stand-in controls (not the vendor's code): named lists of symbols with one current
 * list, as the watch list and FX board stand-ins keep them.
 */
using System.Collections.Generic;

namespace MiroliaControls
{
    internal class NamedLists
    {
        private readonly Dictionary<string, List<string>> lists = new Dictionary<string, List<string>> { { "Default", new List<string>() } };
        public string Current = "Default", Default = "Default";

        public List<string> Items { get { return lists[Current]; } }

        public void Select(string name)
        {
            if (!lists.ContainsKey(name)) lists[name] = new List<string>();
            Current = name;
        }

        public void Add(string symbol) { if (!Items.Contains(symbol)) Items.Add(symbol); }

        public void Rename(string newName)
        {
            lists[newName] = Items;
            lists.Remove(Current);
            if (Default == Current) Default = newName;
            Current = newName;
        }
    }
}
