/*
 * Lists the element kinds as named constants. Since no values are given, members are numbered from
 * 0 in declaration order, so Action is 0 and StateMachine is 52.
 */
using System;

namespace SELDAZO.EAAddin.Foundation.Types
{
	/// <summary>
	/// This enum defines the set of standard allowed Element Types as defined in UML 2.0
	/// </summary>
	public enum ElementTypes
	{
		Action,
		Activity,
		ActivityPartition,
		ActivityRegion,
		Actor,
		Artifact,
		Association,
		Boundary,
		Change,
		Class,
		Collaboration,
		Component,
		Constraint,
		Decision,
		DeploymentSpecification,
		DiagramFrame,
		EmbeddedElement,
		Entity,
		EntryPoint,
		Event,
		ExceptionHandler,
		ExitPoint,
		ExpansionNode,
		ExpansionRegion,
		GUIElement,
		InteractionFragment,
		InteractionOccurrence,
		InteractionState,
		Interface,
		InterruptibleActivityRegion,
		Issue,
		Node,
		Note,
		Object,
		Package,
		Parameter,
		Part,
		Port,
		ProvidedInterface,
		Report,
		RequiredInterface,
		Requirement,
		Screen,
		Sequence,
		State,
		StateNode,
		Synchronization,
		Text,
		TimeLine,
		UMLDiagram,
		UseCase,
		/// <summary>
		/// Image and StateMachine come after UseCase rather than in alphabetical order. Inserting a
		/// member anywhere earlier would shift their numeric values wherever those values are
		/// stored or compared as integers.
		/// </summary>
		Image,
		StateMachine
	}
}
