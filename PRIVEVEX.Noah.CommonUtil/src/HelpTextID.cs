namespace PRIVEVEX.Noah.CommonUtil
{
	/// <summary>
	/// Help topics; each member's value is its topic number in the help file, and 0 is no topic.
	/// </summary>
	public enum HelpTextID
	{
	}
}
