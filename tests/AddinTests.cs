/*
 * Checks that the add-in's tool callbacks reach the plugin host. Connecting hands the host the
 * repository, and each callback raises the matching host event with its arguments, in call order.
 * Handler return values become the callback's answer. The top-level menu, and pre-delete calls
 * with no subscriber, give fixed answers. Each test starts from a fresh model made by
 * TestModel.New.
 */
using System.Collections.Generic;
using EA;
using SELDAZO.EAAddin.Foundation;
using SELDAZO.EAAddin.IntegrationArchitect;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation;
using SELDAZO.Plugin.PluginInterface;
using Xunit;

namespace Tests
{
    public class AddinTests
    {
        [Fact]
        public void ConnectingHandsTheRepositoryToTheHostAndRaisesItsEvents()
        {
            var repository = TestModel.New();
            var addin = new IntegrationArchitectAddin();
            var raised = new List<string>();
            // The Connect event returns a value to the add-in, and null is enough here; each
            // handler records whether it got the very repository passed in.
            addin.PluginHost.Connect += (sender, e) => { raised.Add("connect " + ReferenceEquals(e.Repository, repository)); return null; };
            addin.PluginHost.FileOpen += (sender, e) => raised.Add("open " + ReferenceEquals(e.Repository, repository));
            addin.PluginHost.FileClose += (sender, e) => raised.Add("close");
            addin.PluginHost.Disconnect += (sender, e) => raised.Add("disconnect");

            IIntegrationArchitectPluginHost host = addin.PluginHost;
            // The host has no repository until EA_Connect.
            Assert.Null(host.Repository);
            addin.EA_Connect(repository);
            addin.EA_FileOpen(repository);
            addin.EA_FileClose(repository);
            addin.EA_Disconnect();

            // The host still holds the repository after FileClose and Disconnect.
            Assert.Same(repository, host.Repository);
            Assert.Equal(new[] { "connect True", "open True", "close", "disconnect" }, raised);
            Assert.Equal("SELDAZO Integration Architect", ((IPluginHost)host).Name);
        }

        [Fact]
        public void TheTopLevelMenuAnswersTheMainMenuNameAndOtherMenusNothing()
        {
            var repository = TestModel.New();
            var addin = new IntegrationArchitectAddin();
            addin.EA_Connect(repository);

            // An empty parent name asks for the top-level menu; any other parent name gives an
            // empty string, and null gives null.
            Assert.Equal("-Integration Architect", addin.EA_GetMenuItems(repository, "TreeView", string.Empty));
            Assert.Equal(string.Empty, addin.EA_GetMenuItems(repository, "TreeView", "-Other"));
            Assert.Null(addin.EA_GetMenuItems(repository, "TreeView", null));
        }

        [Fact]
        public void APreDeleteSubscriberCanVetoAndNoneMeansTrue()
        {
            var repository = TestModel.New();
            var addin = new IntegrationArchitectAddin();
            var info = new EventProperties();

            // With no subscriber the deletion is allowed.
            Assert.True(addin.EA_OnPreDeleteElement(repository, info));
            EventProperties seen = null;
            addin.PluginHost.PreDeleteElement += (sender, e) => { seen = e.Properties; return false; };

            Assert.False(addin.EA_OnPreDeleteElement(repository, info));
            Assert.Same(info, seen);
            // The element handler's veto does not reach package deletion, which has no subscriber
            // of its own.
            Assert.True(addin.EA_OnPreDeletePackage(repository, info));
        }

        [Fact]
        public void ValidationAndCompartmentCallbacksReachTheirSubscribersWithTheirArguments()
        {
            var repository = TestModel.New();
            var addin = new IntegrationArchitectAddin();
            var seen = new List<string>();
            addin.PluginHost.StartValidation += (sender, e) => seen.Add("start " + string.Join(",", e.ParamArray));
            // The last part checks that the add-in fills ObjectID from the element it is given.
            addin.PluginHost.RunElementRule += (sender, e) => seen.Add("element " + e.RuleID + " " + e.Element.Name + " " + (e.ObjectID == e.Element.ElementID));
            addin.PluginHost.RunConnectorRule += (sender, e) => seen.Add("connector " + e.RuleID + " " + e.ObjectID);
            addin.PluginHost.RunParameterRule += (sender, e) => seen.Add("parameter " + e.RuleID + " " + e.ParameterGuid + " " + e.MethodGuid + " " + e.ObjectID);
            // This handler's return value is what EA_GetCompartmentData gives back, checked at the
            // end.
            addin.PluginHost.GetCompartmentData += (sender, e) => e.Compartment + " " + e.Guid + " " + e.ObjType;
            var element = (Element)TestModel.Root(repository).Elements.AddNew("Checked", "Class");

            addin.EA_OnStartValidation(repository, "a", 1);
            addin.EA_OnRunElementRule(repository, "R1", element);
            addin.EA_OnRunConnectorRule(repository, "R2", 12);
            addin.EA_OnRunParameterRule(repository, "R3", "{P}", "{M}", 7);

            Assert.Equal(new[] { "start a,1", "element R1 Checked True", "connector R2 12", "parameter R3 {P} {M} 7" }, seen);
            Assert.Equal("Tags {G} otElement", addin.EA_GetCompartmentData(repository, "Tags", "{G}", ObjectType.otElement));
        }
    }
}
