using System;
using System.IO;
using form;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using Xunit;

namespace tests
{
	public class PlatformTests
	{
		private class FailingForm : MyFormBase
		{
			public FailingForm() : base(AppData.FORMID_DEBUG) { }
			public override bool Update() { throw new InvalidOperationException("テストの例外"); }
			public override void Draw(Graphics g) { }
		}

		[Fact]
		public void AnErrorInAFrameIsRecordedAndShownWithSharpHeld()
		{
			Main app = Game.Start();
			AppData ad = AppData.GetInstance();
			ad.save_ = new Property(ad.defSaveP_, ad.defSaveI_, ad.defSaveL_, ad.defSaveS_, ad.defSaveB_);
			FormManager.GetInstance().Push(new FailingForm());
			Game.Frames(2, 1 << 11);
			Assert.Contains("テストの例外", ad.sysSave_.strs[AppData.SYSSAVES_ERROR]);
			Property saved = new Property(0, 0, 0, 0, 0);
			saved.Load(File.ReadAllBytes(Path.Combine(Game.SaveDir, AppData.RSSYS_SYSSAVE.ToString())));
			Assert.Contains("テストの例外", saved.strs[AppData.SYSSAVES_ERROR]);
			Assert.IsType<SpForm>(FormManager.GetInstance().GetTopForm());
			Assert.True(Game.Shows("InvalidOperationException"));
			// closing the report leaves no form: the game ends
			Game.Press(Game.SELECT);
			Assert.True(app.IsTerminated());
		}

		[Fact]
		public void ASoftKeyPressActsOnceThoughTheLabelChangesInTheFrame()
		{
			Game.ToStore();
			Game.CloseWindows();
			// the store switcher's 戻る (soft key 2) closes it; the メニュー that soft key 2 shows then stays shut
			Game.Keys(Game.SOFT1);
			Assert.Equal(GameForm.STATE_CHANGE_MAP, AppData.GetInstance().frmGame_.state_);
			Game.Keys(Game.SOFT2);
			Assert.Equal(GameForm.STATE_MAIN, AppData.GetInstance().frmGame_.state_);
			Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());
		}

		[Fact]
		public void AJingleMutesTheBgmAndGivesItBack()
		{
			Game.Start();
			AppData ad = AppData.GetInstance();
			SoundPlayer player = SoundPlayer.GetInstance();
			ad.PlayJingle(AppData.RESSOUND_SND_SE_FANFARE);
			Assert.Equal(0, player.GetVolume(0));
			Assert.NotNull(Main.GetJingle());
			Game.Frames(100);
			Assert.Null(Main.GetJingle());
			Assert.Equal(ad.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL] * 51, player.GetVolume(0));
		}
	}
}
