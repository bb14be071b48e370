/*
 * Holds an element description in memory: a name, an element type, tagged values, an image as a
 * byte list and child elements, forming a tree through SubElements.
 */
using System;
using System.Collections.Generic;

namespace SELDAZO.EAAddin.Foundation.Types
{
    public class EAElement
    {
        /// <summary>
        /// Defaults are an empty name and ElementTypes.Object, and each instance starts with its
        /// own empty tagged values and lists.
        /// </summary>
        private string name = string.Empty;
    	private ElementTypes type = ElementTypes.Object;

    	public List<byte> AltImage
    	{
    		get { return altImage; }
    		set { altImage = value; }
    	}

    	public ElementTypes Type
    	{
    		get { return type; }
    		set { type = value; }
    	}

    	public TaggedValues TaggedValues
        {
            get { return tvs; }
            set { tvs = value; }
        }
        /// <summary>
        /// The setter replaces the list itself, so a caller can share one list between elements or
        /// set it to null.
        /// </summary>
        private List<EAElement> subElements = new List<EAElement>();

        public List<EAElement> SubElements
        {
            get { return subElements; }
            set { subElements = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public EAElement()
        {
        }
        public EAElement(EAAddin.Foundation.Types.ElementTypes type)
        {
            this.type = type;
        }
        public EAElement(string name)
        {
            this.name = name;
        }
        public EAElement(string name, EAAddin.Foundation.Types.ElementTypes type)
        {
            this.name = name;
            this.type = type;
        }

        private TaggedValues tvs = new TaggedValues();
        private List<byte> altImage = new List<byte>();
    }
}
