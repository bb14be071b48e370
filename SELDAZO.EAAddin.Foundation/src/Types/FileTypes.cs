namespace SELDAZO.EAAddin.Foundation.Types
{
	/// <summary>
	/// This class defines all known file-types used in the application/plugins
	/// </summary>
	public enum FileTypes
	{
		/// <summary>
		/// Web_Address is 0 and therefore the default value.
		/// </summary>
		Web_Address,
		Local_File
	}
}
