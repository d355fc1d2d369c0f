using System.IO;
using form;
using main;
using Xunit;

namespace tests
{
	public class StartTests
	{
		[Fact]
		public void StartRunsThroughBootToTheTitle()
		{
			Game.IsRestartNeeded = true;
			Game.Start();
			Assert.IsType<TitleForm>(FormManager.GetInstance().GetCurrentForm());
			Assert.True(Game.Shows("はじめから"));
			Assert.True(Game.Shows("つづきから"));
			// the first start writes the system data
			Assert.True(File.Exists(Path.Combine(Game.SaveDir, AppData.RSSYS_SYSSAVE.ToString())));
			Assert.Equal(3, AppData.GetInstance().sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL]);
		}
	}
}
