/*
 * Converts between enum member names and display names, where an underscore in a member name
 * stands for a space.
 */
using System;

namespace SELDAZO.EAAddin.Foundation.Types
{
    public class EnumTypeConverter
    {
    	public static string GetTypeName(Enum type)
    	{
			if (!Equals(type, null))
    			return type.ToString().Replace("_"," ");
    		return string.Empty;
    	}

    	public static bool EqualsType(Enum type, string typeName)
    	{
    		// Compares ignoring case in the current culture; a null typeName throws.
    		return typeName.Equals(GetTypeName(type), StringComparison.CurrentCultureIgnoreCase);
    	}

        public static Enum GetTypeByName(Type enumType, string enumName)
        {
            // "composite activity" becomes composite_activity, and Enum.Parse, ignoring case,
            // finds Composite_Activity. An empty or unknown name makes Parse throw.
            return Enum.Parse(enumType, GetTypeString(enumName), true) as Enum;
        }

        public static string GetTypeString(string typeName)
        {
            if (!string.IsNullOrEmpty(typeName))
                return typeName.Replace(" ", "_");
            return string.Empty;
        }

    }
}
