namespace Garvifen.BusinessObjects
{
	/// <summary>
	/// T is covariant, so IIdentifier&lt;string&gt; can be used as IIdentifier&lt;object&gt;.
	/// </summary>
	public interface IIdentifier<out T>
	{
		T Id { get; }
	}
}
