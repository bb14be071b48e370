/*
 * Wraps one named output tab of the repository window, creating it on the first Show and counting
 * written lines. Each call does nothing when no repository was given, as with the parameterless
 * constructor.
 */
namespace SELDAZO.EAAddin.Foundation
{
    public class OutputWindow
    {
    	public int Lines
    	{
    		get { return lines; }
    	}

    	private readonly string name = "Output";
        private int lines;
        private readonly EA.Repository repository;
        private bool created;

        public OutputWindow() { }

        public OutputWindow(EA.Repository repository, string caption)
        {
            name = caption;
        	this.repository = repository;
        }

        public void Show()
        {
            if (!Equals(repository, null))
            {
                // created stops the tab from being created twice; Hide sets it back to false so
                // the next Show creates the tab again.
                if (!created)
                {
					repository.CreateOutputTab(name);
                }
                repository.EnsureOutputVisible(name);
                created = true; 
            }
        }

        public void Hide()
        {
            if (!Equals(repository, null))
            {
                if(created)
                {
                    repository.RemoveOutputTab(name);                
                }
                created = false;
            }
        }

        public void Clear()
        {
            if (!Equals(repository, null))
            {
                lines = 0;
                repository.ClearOutput(name);
            }
        }

        public void WriteLine(string text)
        {
            // Passes the current count and then increments it, so the first line after
            // construction or Clear gets 0.
            if (!Equals(repository, null))
                repository.WriteOutput(name, text, lines++);
        }
    }
}
