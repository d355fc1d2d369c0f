namespace data
{
	/// <summary>
	/// 品揃え </summary>
	public class Lineup
	{
		public Lineup()
		{
		}
	}
}
