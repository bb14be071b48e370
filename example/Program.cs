using System;
using System.Collections.Generic;
using System.Linq;
using EA;
using SELDAZO.EAAddin.Foundation.Data;
using SELDAZO.EAAddin.IntegrationArchitect;

namespace EAHost
{
    /// <summary>
    /// Plays the EA tool's part for the add-in, and no more: opens a model with the stand-in,
    /// creates the add-in as the tool would, applies the user's selections, prints the add-in's
    /// menu at a location and clicks one of its items.
    /// </summary>
    /// <example>EAHost.exe MODEL LOCATION [ITEM] [--tree NAME] [--diagram NAME] [--select NAME]</example>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            List<string> positional = new List<string>();
            Dictionary<string, string> options = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].StartsWith("--") && i + 1 < args.Length)
                {
                    options[args[i]] = args[++i];
                }
                else
                {
                    positional.Add(args[i]);
                }
            }
            if (positional.Count < 2)
            {
                Console.Error.WriteLine("usage: EAHost.exe MODEL LOCATION [ITEM] [--tree NAME] [--diagram NAME] [--select NAME]");
                return 2;
            }
            string location = positional[1];

            Repository repository = new Repository();
            repository.OpenFile(positional[0]);
            IntegrationArchitectAddin addin = new IntegrationArchitectAddin();
            addin.EA_Connect(repository);
            addin.EA_FileOpen(repository);

            if (options.ContainsKey("--tree"))
            {
                repository.ShowInProjectView((object)Packages(repository).FirstOrDefault(p => p.Name.Equals(options["--tree"]))
                    ?? Manipulation.GetAllElements(repository).First(e => e.Name.Equals(options["--tree"])));
            }
            if (options.ContainsKey("--diagram"))
            {
                repository.OpenDiagram(repository.Models.Cast<Package>().SelectMany(p => Manipulation.GetAllDiagrams(p))
                    .Concat(Manipulation.GetAllElements(repository).SelectMany(e => Manipulation.GetAllDiagrams(e)))
                    .First(d => d.Name.Equals(options["--diagram"])).DiagramID);
            }
            if (options.ContainsKey("--select"))
            {
                Diagram diagram = repository.GetCurrentDiagram();
                Element element = Manipulation.GetAllElements(repository, diagram).First(e => e.Name.Equals(options["--select"]));
                diagram.SelectedObjects.AddNew(element.ElementID.ToString(), string.Empty);
            }

            // The tool asks for the top level, then for the add-in's menu and each item's state.
            string menuName = (string)addin.EA_GetMenuItems(repository, location, string.Empty);
            Console.WriteLine(menuName);
            foreach (string item in (string[])addin.EA_GetMenuItems(repository, location, menuName))
            {
                bool isEnabled = false;
                bool isChecked = false;
                addin.EA_GetMenuState(repository, location, menuName, item, ref isEnabled, ref isChecked);
                Console.WriteLine("  " + item + (isEnabled ? string.Empty : " (disabled)") + (isChecked ? " (checked)" : string.Empty));
            }
            if (positional.Count > 2)
            {
                addin.EA_MenuClick(repository, location, menuName, positional[2]);
            }

            addin.EA_FileClose(repository);
            addin.EA_Disconnect();
            repository.CloseFile();
            return 0;
        }

        /// <summary>
        /// Every package of the model, root models first.
        /// </summary>
        private static IEnumerable<Package> Packages(Repository repository)
        {
            Stack<Package> open = new Stack<Package>(repository.Models.Cast<Package>().Reverse());
            while (open.Count > 0)
            {
                Package package = open.Pop();
                yield return package;
                foreach (Package child in package.Packages.Cast<Package>().Reverse())
                {
                    open.Push(child);
                }
            }
        }
    }
}
