/*
 * Groups subtype enums by element type. SqlUtility sends a member's number to compare with
 * t_object.nType, so Class.Association_Class is sent as 17.
 */
using System;

namespace SELDAZO.EAAddin.Foundation.Types
{
	public class ElementSubTypes
	{
		public ElementSubTypes() { }
		public enum Action
		{
			Action
		}

		public enum Activity
		{
			Activity = 0,
			Composite_Activity = 8
		}

		public enum Class
		{
			Neither = 0,
			Parameterised = 1,
			Instantiated = 2,
			Both = 3,
			Association_Class = 17
		}

		public enum Decision
		{
			Decision
		}

		/// <summary>
		/// Members without explicit values count from 0, so Receiver is 0 and Sender is 1.
		/// </summary>
		public enum Event
		{
			Receiver,
			Sender
		}

		public enum Note
		{
			Note = 1,
			Constraint = 2
		}

		public enum State
		{
			State
		}

		public enum StateNote
		{
			ActivityIntitial = 100,
			ActivityFinal = 101,
			FlowFinal = 102,
			ExitPoint = 14,
			Initial = 3
		}

		public enum Synchronization
		{
			Horizontal,
			Vertical
		}
	}
}
