using System.Globalization;
using System.Resources;

namespace EntLibRep.DataAccess.Generic
{
	/// <summary>
	/// Reads the strings of GenericResources.resx, embedded as [namespace].Generic.GenericResources.
	/// </summary>
	internal class GenericResources
	{
		private static ResourceManager resourceManager =
			new ResourceManager(typeof(GenericResources).Namespace + ".Generic.GenericResources", typeof(GenericResources).Assembly);

		internal static string InvalidParameterName
		{
			get { return resourceManager.GetString("InvalidParameterName", CultureInfo.CurrentUICulture); }
		}
	}
}
