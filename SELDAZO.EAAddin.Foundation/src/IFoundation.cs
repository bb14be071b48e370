/*
 * Declares the contract a foundation implementation offers to subscribers. It has one event for
 * each host notification: connection, output items, help, model templates, technologies, files,
 * transforms, deletes, creates, context items, compartments and validation rules. It also declares
 * the delegate types behind most of these events. Each handler receives a sender and an event-args
 * object, and its return type carries any reply back to whoever raises the event. C# events are
 * multicast, so when several handlers subscribe to an event whose delegate returns a value,
 * raising it yields only the last handler's result, and earlier answers are discarded.
 */
using SELDAZO.EAAddin.Foundation;

namespace SELDAZO.EAAddin.Foundation
{
	/// <summary>
	/// Public interface for the Foundation
	/// </summary>
	public interface IFoundation
	{
		event ConnectEventHandler Connect;
		event DisconnectEventHandler Disconnect;

		event OutputItemClickedEventHandler OutputItemClicked;
		event OutputItemDoubleClickedEventHandler OutputItemDoubleClicked;

		event ShowHelpEventHandler ShowHelp;

		/// <summary>
		/// The handler answers with a string through the delegate declared below. With two
		/// subscribers, only the second one's string reaches the raiser.
		/// </summary>
		event RetrieveModelTemplateEventHandler RetrieveModelTemplate;
		
		/// <summary>
		/// Uses an object-returning delegate, like QueryAvailableCompartments, so a handler can
		/// pass back a value of any type and the receiver must cast it.
		/// </summary>
		event InitializeTechnologiesEventHandler InitializeTechnologies;

		event FileOpenEventHandler FileOpen;
		event FileCloseEventHandler FileClose;

		event PostTransformEventHandler PostTransform;

		/// <summary>
		/// All the pre-delete, pre-new, post-new and post-transform hooks share
		/// RepositoryEvPropertiesEventArgs and return bool, so their handlers can reply with a yes
		/// or no.
		/// </summary>
		event PreDeleteElementEventHandler PreDeleteElement;
		event PreDeleteConnectorEventHandler PreDeleteConnector;
		event PreDeleteDiagramEventHandler PreDeleteDiagram;
		event PreDeletePackageEventHandler PreDeletePackage;

		event PreNewElementEventHandler PreNewElement;
		event PreNewConnectorEventHandler PreNewConnector;
		event PreNewAttributeEventHandler PreNewAttribute;
		event PreNewMethodEventHandler PreNewMethod;
		event PreNewPackageEventHandler PreNewPackage;

		event PostNewElementEventHandler PostNewElement;
		event PostNewConnectorEventHandler PostNewConnector;
		event PostNewAttributeEventHandler PostNewAttribute;
		event PostNewMethodEventHandler PostNewMethod;
		event PostNewPackageEventHandler PostNewPackage;

		/// <summary>
		/// PreDeleteTechnology replies with a bool, while ImportTechnology returns nothing.
		/// </summary>
		event PreDeleteTechnologyEventHandler PreDeleteTechnology;
		event DeleteTechnologyEventHandler DeleteTechnology;
		event ImportTechnologyEventHandler ImportTechnology;

		event ContextItemChangedEventHandler ContextItemChanged;
		event ContextItemDoubleClickedEventHandler ContextItemDoubleClicked;
		/// <summary>
		/// NotifyContextItemModified returns nothing and receives ContextItemEventArgs.
		/// </summary>
		event NotifyContextItemModifiedEventHandler NotifyContextItemModified;

		event QueryAvailableCompartmentsEventHandler QueryAvailableCompartments;
		event GetCompartmentDataEventHandler GetCompartmentData;

		event InitializeUserRulesEventHandler InitializeUserRules;
		event StartValidationEventHandler StartValidation;
		event EndValidationEventHandler EndValidation;

		/// <summary>
		/// Element, attribute, method and parameter rules each get their own args type. Package,
		/// diagram and connector rules share RunRuleEventArgs and differ only in which event is
		/// raised.
		/// </summary>
		event RunElementRuleEventHandler RunElementRule;
		event RunPackageRuleEventHandler RunPackageRule;
		event RunDiagramRuleEventHandler RunDiagramRule;
		event RunConnectorRuleEventHandler RunConnectorRule;
		event RunAttributeRuleEventHandler RunAttributeRule;
		event RunMethodRuleEventHandler RunMethodRule;
		event RunParameterRuleEventHandler RunParameterRule;
	}

	/// <summary>
	/// Returns object, so one handler's reply can be any type or null, and the receiver has to cast
	/// it.
	/// </summary>
	public delegate object InitializeTechnologiesEventHandler(object sender, RepositoryEventArgs e);

	public delegate void ImportTechnologyEventHandler(object sender, RepositoryEvPropertiesEventArgs e); 

	public delegate object QueryAvailableCompartmentsEventHandler(object sender, RepositoryEventArgs e);

	public delegate void InitializeUserRulesEventHandler(object sender, RepositoryEventArgs e);

	/// <summary>
	/// StartValidation takes ValidationEventArgs rather than the repository args used by
	/// InitializeUserRules.
	/// </summary>
	public delegate void StartValidationEventHandler(object sender, ValidationEventArgs e);
	public delegate void NotifyContextItemModifiedEventHandler(object sender, ContextItemEventArgs e);

	public delegate void RunElementRuleEventHandler(object sender, RunElementRuleEventArgs e);
	public delegate void RunPackageRuleEventHandler(object sender, RunRuleEventArgs e);
	public delegate void RunDiagramRuleEventHandler(object sender, RunRuleEventArgs e);
	public delegate void RunConnectorRuleEventHandler(object sender, RunRuleEventArgs e);
	public delegate void RunAttributeRuleEventHandler(object sender, RunAttributeRuleEventArgs e);
	public delegate void RunMethodRuleEventHandler(object sender, RunMethodRuleEventArgs e);
	public delegate void RunParameterRuleEventHandler(object sender, RunParameterRuleEventArgs e);

	/// <summary>
	/// ShowHelp reuses MenuClickEventArgs, the same argument type as MenuClickEventHandler below.
	/// </summary>
	public delegate void ShowHelpEventHandler(object sender, MenuClickEventArgs e);

	public delegate void OutputItemClickedEventHandler(object sender, OutputItemEventArgs e);
	public delegate void OutputItemDoubleClickedEventHandler(object sender, OutputItemEventArgs e);

	public delegate bool PostTransformEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate void MenuClickEventHandler(object sender, MenuClickEventArgs e);

	/// <summary>
	/// These five delegates have identical signatures but are distinct types. A method can be
	/// attached to any of them, but an instance of one cannot be assigned to another's event
	/// without wrapping it in a new delegate.
	/// </summary>
	public delegate bool PreNewElementEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PreNewConnectorEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PreNewAttributeEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PreNewMethodEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PreNewPackageEventHandler(object sender, RepositoryEvPropertiesEventArgs e);

	public delegate bool PostNewElementEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PostNewConnectorEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PostNewAttributeEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PostNewMethodEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PostNewPackageEventHandler(object sender, RepositoryEvPropertiesEventArgs e);

	public delegate bool PreDeleteElementEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PreDeleteConnectorEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PreDeleteDiagramEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PreDeletePackageEventHandler(object sender, RepositoryEvPropertiesEventArgs e);
	public delegate bool PreDeleteTechnologyEventHandler(object sender, RepositoryEvPropertiesEventArgs e);

	/// <summary>
	/// A handler may return null, and the raiser has to allow for it.
	/// </summary>
	public delegate string RetrieveModelTemplateEventHandler(object sender, RepositoryEventArgs e);
}
