/*
 * Provides a fixed set of four direction values as shared instances of one class. Equality and
 * hashing are based on the wrapped private enum value.
 */
using System;

namespace SELDAZO.EAAddin.Foundation.Types
{
	public class DirectionTypes
	{
		private enum InternalDirectionTypes
		{
			Unspecified,
			BiDirectinal,
			SourceToDestination,
			DestinationToSource
		}

		public static readonly DirectionTypes Unspecified = new DirectionTypes(InternalDirectionTypes.Unspecified);
		public static readonly DirectionTypes BiDirectinal = new DirectionTypes(InternalDirectionTypes.BiDirectinal);
		public static readonly DirectionTypes SourceToDestination = new DirectionTypes(InternalDirectionTypes.SourceToDestination);
		public static readonly DirectionTypes DestinationToSource = new DirectionTypes(InternalDirectionTypes.DestinationToSource);

		private readonly InternalDirectionTypes direction;

		/// <summary>
		/// Both constructors are private, so outside code cannot create instances beyond the four
		/// static fields.
		/// </summary>
		private DirectionTypes() { }
		private DirectionTypes(InternalDirectionTypes direction) : this()
		{
			this.direction = direction;
		}

		/// <summary>
		/// BiDirectinal gives the tool's "Bi-Directional"; the others swap
		/// "To" for an arrow, e.g. "SourceToDestination" becomes "Source -&gt; Destination".
		/// Unspecified has no "To" and stays as is.
		/// </summary>
		public override string ToString()
		{
			if (direction.Equals(InternalDirectionTypes.BiDirectinal))
			{
				return "Bi-Directional";
			}
			return direction.ToString().Replace("To", " -> ");
		}


		public override int GetHashCode()
		{
			return direction.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// The class has no == overload, so this is a reference check, a shortcut for comparing
			// an instance with itself.
			if (this == obj)
				return true;

			if (obj is DirectionTypes && this.direction.Equals(((DirectionTypes)obj).direction))
				return true;

			return false;
		}
	}
}
