using System;

namespace SELDAZO.EAAddin.Foundation
{
    // Summary:
    // Represents the method that will handle a connect event.
    //
    // Parameters:
    //   sender:
    //     The source of the event.
    //
    //   e:
    //     An System.EventArgs that contains the event data.
    public delegate string ConnectEventHandler(object sender, RepositoryEventArgs e);

    // Summary:
    // Represents the method that will handle a disconnect event.
    //
    // Parameters:
    //   sender:
    //     The source of the event.
    //
    //   e:
    //     An System.EventArgs that contains the event data.
    public delegate void DisconnectEventHandler(object sender, EventArgs e);

    // Summary:
    // Represents the method that will handle a file open event.
    //
    // Parameters:
    //   sender:
    //     The source of the event.
    //
    //   e:
    //     An LL.EAAddin.Foundation.RepositoryEventArgs that contains the event data.
    public delegate void FileOpenEventHandler(object sender, RepositoryEventArgs e);

    // Summary:
    // Represents the method that will handle a file close event.
    //
    // Parameters:
    //   sender:
    //     The source of the event.
    //
    //   e:
    //     An LL.EAAddin.Foundation.RepositoryEventArgs that contains the event data.
    public delegate void FileCloseEventHandler(object sender, RepositoryEventArgs e);

    // Summary:
    // Represents the method that will handle a context item changed event.
    //
    // Parameters:
    //   sender:
    //     The source of the event.
    //
    //   e:
    //     An LL.EAAddin.Foundation.ContextItemEventArgs that contains the event data.
    public delegate void ContextItemChangedEventHandler(object sender, ContextItemEventArgs e);

    // Summary:
    // Represents the method that will handle a context item double clicked event.
    //
    // Parameters:
    //   sender:
    //     The source of the event.
    //
    //   e:
    //     An LL.EAAddin.Foundation.ContextItemEventArgs that contains the event data.
    public delegate void ContextItemDoubleClickedEventHandler(object sender, ContextItemEventArgs e);

    // Summary:
    // Represents the method that will handle a delete technology event.
    //
    // Parameters:
    //   sender:
    //     The source of the event.
    //
    //   e:
    //     An LL.EAAddin.Foundation.RepositoryEvPropertiesEventArgs that contains the event data.
    public delegate void DeleteTechnologyEventHandler(object sender, RepositoryEvPropertiesEventArgs e);

    // Summary:
    // Represents the method that will handle a get compartment data event.
    //
    // Parameters:
    //   sender:
    //     The source of the event.
    //
    //   e:
    //     An LL.EAAddin.Foundation.GetCompartmentDataEventArgs that contains the event
    //     data.
    public delegate object GetCompartmentDataEventHandler(object sender, GetCompartmentDataEventArgs e);

    // Summary:
    // Represents the method that will handle a get menu items event.
    //
    // Parameters:
    //   sender:
    //     The source of the event.
    //
    //   e:
    //     An LL.EAAddin.Foundation.MenuItemEventArgs that contains the event data.
    public delegate object GetMenuItemsEventHandler(object sender, MenuItemEventArgs e);

    // Summary:
    // Represents the method that will handle a get menu state event.
    //
    // Parameters:
    //   sender:
    //     The source of the event.
    //
    //   e:
    //     An LL.EAAddin.Foundation.MenuStateEventArgs that contains the event data.
    public delegate void GetMenuStateEventHandler(object sender, MenuStateEventArgs e);

    // Summary:
    // Represents the method that will handle a end validation event.
    //
    // Parameters:
    //   sender:
    //     The source of the event.
    //
    //   e:
    //     An LL.EAAddin.Foundation.ValidationEventArgs that contains the event data.
    public delegate void EndValidationEventHandler(object sender, ValidationEventArgs e);
}
