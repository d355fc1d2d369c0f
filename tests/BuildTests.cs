using System;
using System.Collections.Generic;
using form;
using game;
using main;
using data;
using kairo.unity.util;
using Xunit;
using static tests.Game;

namespace tests
{
	/// <summary>
	/// Building in the first store (GameForm build state 1): shelves, roads, demolishing, moving, rotating,
	/// the refusals, selecting shelves and the touches. The first store's floor (half-tile addresses):
	/// sales floor x 2..17, y 4..13, the door keeps x 8..11, y 3..4 free, the sidewalk is y 0..3,
	/// the backyard y 14..15, its staff floor with staff tables x 14..17, y 12..15.
	/// </summary>
	public class BuildTests
	{
		private static Map NowMap
		{
			get { return Ad.GetNowMap(); }
		}

		/// <summary>Moves the cursor with the keys (right/left: x, up/down: y); a window that comes up on the way is closed.</summary>
		private static void CursorTo(int x, int y)
		{
			for (int i = 0; i < 80; i++)
			{
				for (int j = 0; j < 10 && !(FormManager.GetInstance().GetTopForm() is GameForm); j++)
				{
					Game.Press(Game.SELECT);
					Game.Frames(3);
				}
				int[] at = UserData.camera_address2;
				if (at[0] == x && at[1] == y)
				{
					return;
				}
				Game.Press(at[0] < x ? Game.RIGHT : at[0] > x ? Game.LEFT : at[1] < y ? Game.UP : Game.DOWN);
			}
			Assert.Equal(x, UserData.camera_address2[0]);
			Assert.Equal(y, UserData.camera_address2[1]);
		}

		/// <summary>Menu (SOFT2) → 建設 → the given choices, then the first-time talk closed.</summary>
		private static void OpenBuild(params string[] names)
		{
			Game.Press(Game.SOFT2);
			Game.Frames(3);
			Game.Choose("建設");
			foreach (string name in names)
			{
				Game.Choose(name);
			}
			Game.CloseTalks(3);
			Assert.True(GameForm.STATE_BUILD == Ad.frmGame_.state_, FormManager.GetInstance().GetTopForm() + " " + string.Join("|", kairo.unity.ui.Graphics.Frame));
		}

		/// <summary>Back (SOFT2) out of build mode and the build window to the store.</summary>
		private static void Leave()
		{
			for (int i = 0; i < 4 && !(FormManager.GetInstance().GetTopForm() is GameForm g && g.state_ == GameForm.STATE_MAIN); i++)
			{
				Game.Press(Game.SOFT2);
				Game.Frames(3);
			}
		}

		private static void SelectAt(int x, int y)
		{
			CursorTo(x, y);
			Game.Press(Game.SELECT);
			Game.Frames(2);
		}

		/// <summary>Select on a shelf in the store, when no one walks over it (a person under the cursor is selected first).</summary>
		private static void InspectAt(int x, int y)
		{
			for (int tries = 0; tries < 5 && !(FormManager.GetInstance().GetTopForm() is SubForm); tries++)
			{
				CursorTo(x + 1, y);
				CursorTo(x, y);
				for (int i = 0; i < 40 && UserData.GetInstance().camera_subPlayer_ != null; i++)
				{
					Game.Frames(5);
				}
				Game.Press(Game.SELECT);
				Game.Frames(2);
				// someone stepped under the cursor: the camera went after them; let it settle and try again
				Game.Frames(FormManager.GetInstance().GetTopForm() is SubForm ? 0 : 40);
			}
		}

		/// <summary>A placed shelf's "設置しました" holds the help line 40 frames; let it go before the next refusal.</summary>
		private static void WaitHelp()
		{
			Game.Frames(45);
		}

		private static string Top()
		{
			return FormManager.GetInstance().GetTopForm() + " " + string.Join("|", kairo.unity.ui.Graphics.Frame);
		}

		private static List<string> NamesAt(int x, int y)
		{
			List<string> names = new List<string>();
			FastVector list = Shelf.SetShelfListFromAddress(x, y, NowMap);
			for (int i = 0; i < list.Size(); i++)
			{
				names.Add(((Shelf)list.ElementAt(i)).GetShelfData().name_);
			}
			return names;
		}

		private static Shelf ShelfAt(int x, int y, string name)
		{
			FastVector list = Shelf.SetShelfListFromAddress(x, y, NowMap);
			for (int i = 0; i < list.Size(); i++)
			{
				Shelf shelf = (Shelf)list.ElementAt(i);
				if (shelf.GetShelfData().name_ == name)
				{
					return shelf;
				}
			}
			return null;
		}

		/// <summary>The month-2 event that unlocks the wall items (ポスター, 時計) and more.</summary>
		private static void UnlockMonth2()
		{
			Ad.ExecEvent(163);
			Game.Frames(3);
			Game.CloseTalks(3);
		}

		[Fact]
		public void AShelfIsPlacedAndPaidFor()
		{
			Game.ToStore();
			long money = Money;
			int n = NowMap.shelfList_.Size();
			OpenBuild("レジ");
			SelectAt(10, 10);
			Assert.True(Game.Shows("設置しました"));
			Assert.Equal(n + 1, NowMap.shelfList_.Size());
			Assert.Equal(money - 5000, Money);
			Shelf shelf = ShelfAt(11, 11, "レジ");
			Assert.NotNull(shelf);
			Assert.Equal(10, shelf.address2_[0]);
			Assert.Equal(10, shelf.address2_[1]);
			// back to the build window, and out of it to the store
			Game.Press(Game.SOFT2);
			Game.Frames(3);
			Assert.True(FormManager.GetInstance().GetTopForm() is SubForm sf && sf.type_ == 14);
			Leave();
			Assert.Equal(GameForm.STATE_MAIN, Ad.frmGame_.state_);
		}

		[Fact]
		public void TheGoodsTheFirstStoreMakesSellableComesOneInHandAndIsShelvedOnDayOne()
		{
			Game.ToStore();
			// the first store's script 40,5: 食パン can be sold, one of it in hand
			GoodsData bread = Ad.goodsData_[5];
			Assert.Equal(1, bread.haveNum_);
			OpenBuild("冷蔵ケース", "食パン");
			SelectAt(10, 10);
			Assert.Same(bread, ShelfAt(11, 11, "冷蔵ケース").GetGoodsData());
			Assert.Equal(0, bread.haveNum_);
		}

		[Fact]
		public void PlacingIsRefusedNearTheDoorOutsideOnAShelfAndOffItsFloor()
		{
			Game.ToStore();
			long money = Money;
			int n = NowMap.shelfList_.Size();
			OpenBuild("レジ");
			SelectAt(10, 4);
			Assert.True(Game.Shows("ドア付近は設置できません"));
			SelectAt(10, 1);
			Assert.True(Game.Shows("売り場に設置してください"));
			SelectAt(8, 8);
			Assert.True(Game.Shows("既に設置されています"));
			Leave();
			OpenBuild("スタッフルーム");
			SelectAt(4, 14);
			Assert.True(Game.Shows("スタッフテーブルに設置してください"));
			SelectAt(10, 10);
			Assert.True(Game.Shows("スタッフルームに設置してください"));
			Assert.Equal(n, NowMap.shelfList_.Size());
			Assert.Equal(money, Money);
		}

		[Fact]
		public void AWallItemIsRefusedOffAWallAndOnAWallThatIsTaken()
		{
			Game.ToStore();
			UnlockMonth2();
			long money = Money;
			OpenBuild("ポスター");
			SelectAt(10, 10);
			Assert.True(Game.Shows("そこは設置できません"));
			SelectAt(2, 8);
			Assert.True(Game.Shows("設置しました"));
			Assert.Equal(money - 800, Money);
			WaitHelp();
			SelectAt(2, 8);
			Assert.True(Game.Shows("そこは設置できません"));
			Assert.Equal(money - 800, Money);
		}

		[Fact]
		public void PlacingIsRefusedWhenTheBuildPointsAreFull()
		{
			Game.ToStore();
			OpenBuild("観葉植物");
			// 観葉植物 takes 2 of the store's 100 build points; along the floor until they are full
			int x = 2;
			int y = 5;
			for (int i = 0; i < 30 && !Game.Shows("設置コストが満杯です"); i++)
			{
				SelectAt(x, y);
				if (++x > 17)
				{
					x = 2;
					y++;
				}
			}
			// the help line, and the first time the talk (event 142)
			Assert.True(Game.Shows("設置コストが満杯です"));
			Assert.True(Game.Shows("設置コストがいっぱいです"));
			Assert.True(NowMap.GetStoreBuildCost() + 2 > NowMap.GetStoreBuildCostMax());
			Game.CloseTalks(3);
			int n = NowMap.shelfList_.Size();
			long money = Money;
			Game.Press(Game.SELECT);
			Game.Frames(2);
			Assert.Equal(n, NowMap.shelfList_.Size());
			Assert.Equal(money, Money);
		}

		[Fact]
		public void PlacingIsRefusedWhenTheMoneyIsShort()
		{
			Game.ToStore();
			// build and take away a キッチン (10,000) on the staff floor until the money runs short
			for (int i = 0; i < 20 && Money >= 10000; i++)
			{
				OpenBuild("キッチン", "材料");
				SelectAt(14, 12);
				Leave();
				OpenBuild("撤去");
				SelectAt(14, 12);
				Leave();
			}
			Assert.True(Money < 10000);
			long money = Money;
			int n = NowMap.shelfList_.Size();
			OpenBuild("キッチン", "材料");
			SelectAt(14, 12);
			Assert.True(Game.Shows("お金が足りません"));
			Game.CloseTalks(3);
			Assert.Equal(n, NowMap.shelfList_.Size());
			Assert.Equal(money, Money);
		}

		[Fact]
		public void ARoadIsBuiltAndRemoved()
		{
			Game.ToStore();
			long money = Money;
			OpenBuild("タイルの道");
			Assert.Equal(1, ShelfData.buildMode);
			SelectAt(6, 6);
			Assert.Equal(2, ShelfData.buildMode);
			Assert.True(Game.Shows("どこまで建てますか"));
			SelectAt(6, 9);
			Assert.True(Game.Shows("設置しました"));
			// 4 tiles at 100
			Assert.Equal(money - 400, Money);
			for (int y = 6; y <= 9; y++)
			{
				Assert.Equal(12, NowMap.miniNode_[y][6].roadDataId_);
			}
			Leave();
			OpenBuild("撤去");
			SelectAt(6, 9);
			Assert.Equal(ShelfData.BUILD_MODE_DESTRUCT_CONFIRM, ShelfData.buildMode);
			SelectAt(6, 8);
			Assert.True(Game.Shows("撤去しました"));
			Assert.Equal(-1, NowMap.miniNode_[9][6].roadDataId_);
			Assert.Equal(-1, NowMap.miniNode_[8][6].roadDataId_);
			Assert.Equal(12, NowMap.miniNode_[7][6].roadDataId_);
			Assert.Equal(money - 400, Money);
		}

		[Fact]
		public void AShelfIsDemolishedAndOneOfSeveralIsChosen()
		{
			Game.ToStore();
			UnlockMonth2();
			int n = NowMap.shelfList_.Size();
			long money = Money;
			OpenBuild("撤去");
			SelectAt(4, 6);
			Assert.True(Game.Shows("撤去しました"));
			Assert.Empty(NamesAt(4, 6));
			Assert.Equal(n - 1, NowMap.shelfList_.Size());
			Assert.Equal(money, Money);
			// a poster on the wall behind the 冷蔵ケース: two on one place, a window asks which
			Leave();
			OpenBuild("ポスター");
			SelectAt(2, 10);
			Leave();
			Assert.Equal(new List<string> { "冷蔵ケース", "ポスター" }, NamesAt(2, 10));
			OpenBuild("撤去");
			SelectAt(2, 10);
			Game.Frames(2);
			Assert.True(FormManager.GetInstance().GetTopForm() is SubForm sf && sf.type_ == SubForm.SUB_FORM_TYPE_CONFIRM_DESTRUCT_SHELFS);
			Game.Choose("ポスター");
			Game.Frames(2);
			Assert.Equal(new List<string> { "冷蔵ケース" }, NamesAt(2, 10));
		}

		[Fact]
		public void AShelfIsMovedForThreeHundred()
		{
			Game.ToStore();
			long money = Money;
			int n = NowMap.shelfList_.Size();
			int goods = ShelfAt(14, 6, "ワゴン").goods_[0];
			OpenBuild("設備の移動");
			SelectAt(14, 6);
			Assert.Equal(ShelfData.BUILD_MODE_MOVE_CONFIRM, ShelfData.buildMode);
			Assert.True(Game.Shows("ワゴンの移動"));
			// not onto another shelf
			SelectAt(8, 8);
			Assert.True(Game.Shows("既に設置されています"));
			SelectAt(10, 6);
			Assert.Equal(ShelfData.BUILD_MODE_MOVE, ShelfData.buildMode);
			Assert.Null(ShelfAt(14, 6, "ワゴン"));
			Assert.Equal(goods, ShelfAt(10, 6, "ワゴン").goods_[0]);
			Assert.Equal(n, NowMap.shelfList_.Size());
			Assert.Equal(money - 300, Money);
		}

		[Fact]
		public void AShelfIsRotatedBeforeItIsPlaced()
		{
			Game.ToStore();
			OpenBuild("ベンチ");
			Assert.Equal(0, ShelfData.buildMapchipDirect);
			// soft label 36 (回転) on SOFT1
			Game.Press(Game.SOFT1);
			Game.Frames(2);
			Assert.Equal(1, ShelfData.buildMapchipDirect);
			SelectAt(10, 11);
			Shelf bench = ShelfAt(10, 11, "ベンチ");
			Assert.Equal(1, bench.direct_);
			// a bench stands on two half tiles: turned, the second is below, not to the right
			Assert.Same(bench, ShelfAt(10, 10, "ベンチ"));
			Assert.Null(ShelfAt(11, 11, "ベンチ"));
			// turned on an even half row, its second half lies in the mapchip below, the nearer one to a person under it
			WaitHelp();
			SelectAt(14, 10);
			Human human = new Human();
			human.map_ = NowMap;
			human.address_[0] = 7;
			human.address_[1] = 3;
			Assert.Same(NowMap.GetMapchip(7, 4), ShelfAt(14, 9, "ベンチ").GetNearBelongMapchips(human));
		}

		[Fact]
		public void SelectingAShelfShowsItsWindow()
		{
			Game.ToStore();
			UnlockMonth2();
			// one shelf: its info window
			InspectAt(14, 14);
			Assert.True(FormManager.GetInstance().GetTopForm() is SubForm info && info.type_ == 47, Top());
			Assert.True(Game.Shows("キッチン"));
			Leave();
			// a new staff room with nobody in it: the clerk choice
			OpenBuild("スタッフルーム");
			SelectAt(14, 12);
			Leave();
			InspectAt(14, 12);
			Assert.True(FormManager.GetInstance().GetTopForm() is SubForm room && room.type_ == SubForm.FORM_CLERKROOM_SELECT, Top());
			Leave();
			// two on one place: which one
			OpenBuild("ポスター");
			SelectAt(2, 10);
			Leave();
			InspectAt(2, 10);
			Assert.True(FormManager.GetInstance().GetTopForm() is SubForm which && which.type_ == 19, Top());
			Game.Choose("ポスター");
			Game.Frames(2);
			Assert.True(FormManager.GetInstance().GetTopForm() is SubForm poster && poster.type_ == 47, Top());
			Assert.True(Game.Shows("ポスター"));
			Leave();
		}

		[Fact]
		public void ATapMovesTheCursorATapOnItPlacesAndTheCloseMarkLeaves()
		{
			Game.ToStore();
			long money = Money;
			OpenBuild("レジ");
			CursorTo(12, 12);
			FormManager fm = FormManager.GetInstance();
			fm.Touch(0, 120, 140);
			fm.Touch(1, 120, 140);
			Game.Frames(2);
			int x = UserData.camera_address2[0];
			int y = UserData.camera_address2[1];
			Assert.False(x == 12 && y == 12);
			Assert.Equal(money, Money);
			fm.Touch(0, 120, 140);
			fm.Touch(1, 120, 140);
			Game.Frames(2);
			Assert.True(Game.Shows("設置しました"));
			Assert.Equal(money - 5000, Money);
			Assert.NotNull(ShelfAt(x, y, "レジ"));
			// the close mark at the top right leaves build mode
			fm.Touch(0, 220, 65);
			fm.Touch(1, 220, 65);
			Game.Frames(2);
			Assert.Equal(GameForm.STATE_MAIN, Ad.frmGame_.state_);
			Assert.IsType<GameForm>(fm.GetTopForm());
		}
	}
}
