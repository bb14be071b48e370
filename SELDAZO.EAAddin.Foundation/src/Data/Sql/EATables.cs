/*
 * Declares one nested enum per repository table: the enum's type name is the table name and each
 * member name is a column name. SqlUtility turns a member into SQL text by reflection. The table
 * comes from the type name and the column from "type.member", so t_Attribute.Default yields table
 * t_Attribute and column t_Attribute.Default. The member names, not their numeric values, reach
 * both the query and the XML tag lookup, so renaming a member changes the SQL column and the tag
 * searched in the result.
 */
using System;

namespace SELDAZO.EAAddin.Foundation.Data.Sql
{
    public class EATables
    {
        public EATables()
        {
        }       
        
        /// <summary>
        /// When a member is passed to SqlUtility lookups, the result is read from the tag named
        /// after the part behind the dot, so t_Attribute.Name is read from &lt;Name&gt; tags,
        /// matched case-sensitively.
        /// </summary>
        public enum t_Attribute    
        {
	        Object_ID,
	        Name,	
	        Scope,	
	        Stereotype,	
	        Containment,	
	        IsStatic,
	        IsCollection,
	        IsOrdered,
	        AllowDuplicates,
	        LowerBound,
            UpperBound,
            Container,
            Notes,
            Derived,	
	        ID,
	        Pos,	
	        GenOption,	
	        Length,	
	        Precision,	
	        Scale,	
	        Const,	
	        Style,	
	        Classifier,	
	        Default,
	        Type,	
	        ea_guid,	
	        StyleEx
        }

        /// <summary>
        /// t_AttributeTag, t_ConnectorTag and t_OperationTag share member names. SqlUtility's tag
        /// methods build their where columns from t_OperationTag's Property and ElementID names
        /// whichever of these the field comes from, so the names must stay the same in all three.
        /// </summary>
        public enum t_AttributeTag
        {
	        PropertyID,	
	        ElementID,	
	        Property,	
	        VALUE,	
	        NOTES,	
	        ea_guid
        }

        public enum t_ConnectorTag
        {
	        PropertyID,	
	        ElementID,	
	        Property,	
	        VALUE,	
	        NOTES,	
	        ea_guid
        }

        public enum t_DiagramLinks 
        {    
	        DiagramID,
	        ConnectorID,	
	        Geometry,	
	        Style,	
	        Hidden,	
	        Path,	
	        Instance_ID
        }

    	public enum t_DiagramObjects
        {
    		Diagram_ID,
            Object_ID,	
	        RectTop,	
	        RectLeft,	
	        RectRight,	
	        RectBottom,	
	        Sequence,
            ObjectStyle,	
	        Instance_ID
        }

        public enum t_Method
        {
	        Object_ID,
	        Name,	
	        Scope,	
	        Type
        }

    	/// <summary>
    	/// SqlUtility's diagram query writes Object_Type, nType and Object_ID as literal text
    	/// instead of going through these members, so renaming them here does not change that
    	/// query.
    	/// </summary>
    	public enum t_Object
        {
			Object_ID,	    
			Object_Type,	
			Diagram_ID,	
			Name,	
			Alias,	
			Author,	
			Version,	
			Note,	
			Package_ID,	
			Stereotype,	
			NType,	
			Complexity,	
			Effort,	
			Style,	
			Backcolor,	
			BorderStyle,	
			BorderWidth,	
			Fontcolor,	
			Bordercolor,	
			CreatedDate,	
			ModifiedDate,	
			Status,	
			Abstract,	
			Tagged,	
			PDATA1,	
			PDATA2,	
			PDATA3,	
			PDATA4,	
			PDATA5,	
			Concurrency,	
			Visibility,	
			Persistence,	
			Cardinality,	
			GenType,	
			GenFile,	
			Header1,	
			Header2,	
			Phase,	
			Scope,	
			GenOption,	
			GenLinks,	
			Classifier,	
			ea_guid,	
			ParentID,	
			RunState,	
			Classifier_guid,	
			TPos,	
			IsRoot,	
			IsLeaf,	
			IsSpec,	
			IsActive,	
			StateFlags,	
			PackageFlags,	
			Multiplicity,	
			StyleEx,	
			ActionFlags,	
			EventFlags	
        }

        public enum t_Operation
        {
	        OperationID,	
	        Object_ID,	
	        Name,	
	        Scope,	
	        Type,	
	        ReturnArray,
	        Stereotype,	
	        IsStatic,	
	        Concurrency,	
	        Notes,	
	        Behaviour,	
	        Abstract,	
	        GenOption,	
	        Synchronized,	
	        Pos,	
	        Const,	
	        Style,	
	        Pure,	
	        Throws,	
	        Classifier,	
	        Code,	
	        IsRoot,	
	        IsLeaf,	
	        IsQuery,	
	        StateFlags,	
	        ea_guid,	
	        StyleEx
        }

        public enum t_OperationTag
        {
	        PropertyID,	
	        ElementID,	
	        Property,	
	        VALUE,	
	        NOTES,	
	        ea_guid
        }

        public enum t_Operationparams
        {
	        OperationID,	
	        Name,	
	        Type,	
	        Default,	
	        Notes,	
	        Pos,	
	        Const,	
	        Style,	
	        Kind,	
	        Classifier,	
	        ea_guid,
	        StyleEx
        }

        public enum t_TaggedValue
        {
	        PropertyID,	
	        ElementID,	
	        TagValue,	
	        Notes,	
	        BaseClass
        }
    }
}
