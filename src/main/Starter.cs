namespace main
{
	/// <summary>
	/// 起動時に常駐スクリプトを用意する
	/// </summary>
	public static class Starter
	{
		/// <summary>
		/// 常駐スクリプト (StreamingData, MonkeyForBanhao) を作る
		/// </summary>
		public static void CreateGlobalScript()
		{
			if (StreamingData.instance_ == null)
			{
				StreamingData.instance_ = new StreamingData();
			}
			if (Assets.Scripts.data.MonkeyForBanhao.instance_ == null)
			{
				Assets.Scripts.data.MonkeyForBanhao.instance_ = new Assets.Scripts.data.MonkeyForBanhao();
			}
		}
	}
}
