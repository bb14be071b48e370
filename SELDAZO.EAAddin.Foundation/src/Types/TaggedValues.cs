/*
 * Keeps tagged values as an ordered list of name and value pairs, so a name can occur more than
 * once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SELDAZO.EAAddin.Foundation.Types
{
    [ClassInterface(ClassInterfaceType.None)]
    public class TaggedValues : List<KeyValuePair<string, string>>
    {
        public void Add(string name, string value)
        {
            this.Add(new KeyValuePair<string, string>(name, value));
        }

        public string GetNote()
        {
                // Returns the value of the first pair whose key exactly equals the NotesString
                // resource; with no such pair, Find gives a default pair and the result is null.
                return Find(FindNote).Value;
        }
        private static bool FindNote(KeyValuePair<string,string> kv)
        {
            return kv.Key.Equals(Properties.Resources.NotesString);
        }
    }
}
