namespace EntLibRep.DataAccess.Generic
{
	/// <summary>
	/// The identity of a selection that takes no argument.
	/// </summary>
	public class NullableIdentity
	{
	}
}
