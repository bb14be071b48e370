using System;

namespace SELDAZO.EAAddin.Foundation.Types
{
	/// <summary>
	/// This enum defines the set of standard Diagram Types.
	/// </summary>
	public enum DiagramTypes
	{
		/// <summary>
		/// Members take implicit values from 0 in declaration order, so default(DiagramTypes) is
		/// Diagram_Type. Inserting or reordering members changes any value stored as an int.
		/// </summary>
		Diagram_Type,
		Activity,
		Analysis,
		Collaboration,
		Component,
		CompositeStructure,
		Custom,
		Deployment,
		InteractionOverview,
		Logical,
		Object,
		Package,
		Sequence,
		Statechart,
		Timing,
		/// <summary>
		/// Spelled Use_Case here but UseCase in ConnectorTypes and ElementTypes, so ToString()
		/// results differ between the enums.
		/// </summary>
		Use_Case
	}

	/// <summary>
	/// This enum defines the set of standard allowed Connector Types as defined in UML 2.0
	/// </summary>
	public enum ConnectorTypes
	{
		/// <summary>
		/// Implicit values start at 0, so default(ConnectorTypes) is Aggregation. Append new
		/// members to keep stored integer values stable.
		/// </summary>
		Aggregation,
		Association,
		Collaboration,
		Dependency,
		Generalization,
		Instantiation,
		Nesting,
		NoteLink,
		Realisation,
		Sequence,
		Transition,
		UseCase,
		StateFlow
	}
}
