/*
 * Builds a save by turning each part of the game state into its own byte blob in save_.bins, then
 * writes all of save_ as one record in the system record store, under a key chosen by the auto
 * flag and currentSaveSlot_. Each section opens a fresh ByteArrayOutputStream, fills it, stores
 * its bytes in a fixed SAVEB_ slot and closes it before the next section begins. After the record
 * is written, a per-slot summary (packed date, money, name) and the guest states go into sysSave_,
 * which SaveSystem then persists. LoadGame(int) forwards to an overload that takes two arguments.
 */
namespace main
{
	using ByteArrayOutputStream = java.io.ByteArrayOutputStream;
	using StreamUtil = kairo.unity.util.StreamUtil;

	public partial class AppData
	{
		/// <summary>
		/// Static and shared by every AppData instance; SaveGame reads it for the current town map
		/// id, the clerk list and both user-data blobs, so it must be assigned before a save or
		/// those steps throw.
		/// </summary>
		private static game.UserData udat_;

		/// <summary>
		/// ゲーム保存 </summary>
		public void SaveGame(bool auto)
		{
			ext.util.Lib.AllUnuseImage();

			// Puts the current event number into the save properties before anything is
			// serialized, so the record written later carries it.
			save_.pros[SAVEP_EVENT_NUM].ints = eventNum_;

			// セーブ
			kairo.unity.io.RecordStore rs = null;
			// Declared outside the try so the outer finally can close whichever stream was open
			// when an exception interrupted a section.
			ByteArrayOutputStream ba = null;
			try
			{
				// saveLine_ gets a distinct number before each section, so after an exception its
				// value names the last section entered; the numbers are labels, not a sequence
				// (24, 26 and 25 come before 5).
				saveLine_ = 0;

				save_.pros[SAVEP_EVENT_NUM].ints = eventNum_;

				saveLine_ = 1;

				// stuff
				ba = new ByteArrayOutputStream();
				// Count-prefixed: with two pending delay events the blob is the count 2 followed
				// by two serialized events, which tells a reader how many records follow.
				StreamUtil.WriteInt(ba, delayEvents_.Size());
				for (int i = 0; i < delayEvents_.Size(); i++)
				{
					saveLine_ = 2;
					// The list is untyped, so every element must be a game.DelayEvent or this cast
					// throws and the save stops here.
					game.DelayEvent delayEvent = (game.DelayEvent)delayEvents_.ElementAt(i);
					saveLine_ = 3;
					delayEvent.Serialize(ba);
				}

				save_.bins[SAVEB_DELAY_EVENTS] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() 遅延イベント_size = " + save_.bins[SAVEB_DELAY_EVENTS].Length, null);
				}
				ba.Close();


				// マップ
				saveLine_ = 4;

				ba = new ByteArrayOutputStream();
				// Layout is a short count, then one header triple per map (map index, store form
				// data, map data index), then all map bodies from the second loop; with 2 maps the
				// order is count, h0, h1, body0, body1. The short casts keep only the low 16 bits,
				// so larger values are stored wrapped.
				StreamUtil.WriteShort(ba, (short)maps_.Length);
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() this.maps_.length = " + maps_.Length, null);
				}
				for (int i = 0; i < maps_.Length; i++)
				{
					StreamUtil.WriteShort(ba, (short)maps_[i].mapIndex_);
					StreamUtil.WriteShort(ba, (short)maps_[i].store_.storeP_[game.Store.STOREP_FORMDATA]);
					StreamUtil.WriteShort(ba, (short)maps_[i].mapDataIndex_);
					if (kairo.common.cfg.Config.PRINT)
					{
						kairo.unity.util.Log.Info("■AppData.java saveGame() mapIndex = " + maps_[i].mapIndex_ + ", formData = " + maps_[i].store_.storeP_[game.Store.STOREP_FORMDATA] + ", dataIndex = " + maps_[i].mapDataIndex_, null);
					}
				}
				// Runs as a separate pass so that every header comes before the first map body.
				for (int i = 0; i < maps_.Length; i++)
				{
					maps_[i].Serialize(ba);
				}
				save_.bins[SAVEB_MAP] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_MAP _size = " + save_.bins[SAVEB_MAP].Length, null);
				}
				ba.Close();


				// マップタウン
				saveLine_ = 24;

				ba = new ByteArrayOutputStream();
				// The current town map id is written ahead of the town's own serialized state in
				// the same blob.
				StreamUtil.WriteShort(ba, (short)udat_.GetTownMapData().id_); // 今のマップ
				mapTown_.Serialize(ba);

				save_.bins[SAVEB_MAPTOWN] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_MAPTOWN _size = " + save_.bins[SAVEB_MAPTOWN].Length, null);
				}
				ba.Close();


				// マップタウンのマップチップ
				saveLine_ = 26;

				ba = new ByteArrayOutputStream();
				// No dimensions are written, so the blob is just the chips row by row; splitting
				// it back into rows depends on knowing each row's length, and rows of a jagged
				// array may differ.
				for (int i = 0; i < mapchipTown_.Length; i++)
				{
					for (int j = 0; j < mapchipTown_[i].Length; j++)
					{
						mapchipTown_[i][j].Serialize(ba);
					}
				}
				save_.bins[SAVEB_MAPCHIPTOWN] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_MAPCHIPTOWN _size = " + save_.bins[SAVEB_MAPCHIPTOWN].Length, null);
				}
				ba.Close();


				// 合唱会場
				saveLine_ = 25;

				ba = new ByteArrayOutputStream();
				// This section and the fixed-table sections after it write no element count; of
				// all sections, only delay events, maps and clerks carry one, so these blobs are
				// plain concatenations in array order.
				for (int i = 0; i < contestData_.Length; i++)
				{
					contestData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_CONTESTDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_CONTESTDATA _size = " + save_.bins[SAVEB_CONTESTDATA].Length, null);
				}
				ba.Close();


				// 商品の組み合わせデータ
				saveLine_ = 5;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < goodsCombiData_.Length; i++)
				{
					goodsCombiData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_GOODSCOMBIDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_GOODSCOMBIDATA _size = " + save_.bins[SAVEB_GOODSCOMBIDATA].Length, null);
				}
				ba.Close();


				// 商品データ
				saveLine_ = 7;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < goodsData_.Length; i++)
				{
					goodsData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_GOODSDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_GOODSDATA _size = " + save_.bins[SAVEB_GOODSDATA].Length, null);
				}
				ba.Close();


				// 成長タイプデータ
				saveLine_ = 8;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < growTypeData_.Length; i++)
				{
					growTypeData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_GROWTYPEDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_GROWTYPEDATA _size = " + save_.bins[SAVEB_GROWTYPEDATA].Length, null);
				}
				ba.Close();


				// お客データ
				saveLine_ = 9;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < guestData_.Length; i++)
				{
					guestData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_GUESTDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_GUESTDATA _size = " + save_.bins[SAVEB_GUESTDATA].Length, null);
				}
				ba.Close();


				// 店員
				saveLine_ = 10;

				ba = new ByteArrayOutputStream();
				// Clerks are count-prefixed like delay events because the list size varies; each
				// element is cast to data.GuestData and written with the guest serializer.
				StreamUtil.WriteInt(ba, udat_.clerkDataList_.Size());
				for (int i = 0; i < udat_.clerkDataList_.Size(); i++)
				{
					data.GuestData clerkData = (data.GuestData)udat_.clerkDataList_.ElementAt(i);
					clerkData.Serialize(ba);
				}

				save_.bins[SAVEB_CLERKDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_CLERKDATA _size = " + save_.bins[SAVEB_CLERKDATA].Length, null);
				}
				ba.Close();


				// 店員アイテムデータ
				saveLine_ = 11;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < itemData_.Length; i++)
				{
					itemData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_ITEMDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_ITEMDATA _size = " + save_.bins[SAVEB_ITEMDATA].Length, null);
				}
				ba.Close();


				// 棚レイアウト
				saveLine_ = 12;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < layoutData_.Length; i++)
				{
					layoutData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_LAYOUTDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_LAYOUTDATA _size = " + save_.bins[SAVEB_LAYOUTDATA].Length, null);
				}
				ba.Close();

				// 素材データ
				saveLine_ = 13;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < materialData_.Length; i++)
				{
					materialData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_MATERIALDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_MATERIALDATA _size = " + save_.bins[SAVEB_MATERIALDATA].Length, null);
				}
				ba.Close();


				// 営業時間データ
				saveLine_ = 14;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < openingHoursData_.Length; i++)
				{
					openingHoursData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_OPENINGHOURSDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_OPENINGHOURSDATA _size = " + save_.bins[SAVEB_OPENINGHOURSDATA].Length, null);
				}
				ba.Close();

				// 政策データ
				saveLine_ = 15;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < policyData_.Length; i++)
				{
					policyData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_POLICYDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_POLICYDATA _size = " + save_.bins[SAVEB_POLICYDATA].Length, null);
				}
				ba.Close();


				// 棚データ
				saveLine_ = 16;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < shelfData_.Length; i++)
				{
					shelfData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_SHELFDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_SHELFDATA _size = " + save_.bins[SAVEB_SHELFDATA].Length, null);
				}
				ba.Close();


				// 店舗データ
				saveLine_ = 17;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < storeFormData_.Length; i++)
				{
					storeFormData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_STOREFORMDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_STOREFORMDATA _size = " + save_.bins[SAVEB_STOREFORMDATA].Length, null);
				}
				ba.Close();


				// タウンマップデータ
				saveLine_ = 18;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < townMapData_.Length; i++)
				{
					townMapData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_TOWNMAPDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_TOWNMAPDATA _size = " + save_.bins[SAVEB_TOWNMAPDATA].Length, null);
				}
				ba.Close();


				// テナントデータ
				saveLine_ = 19;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < townTenantData_.Length; i++)
				{
					townTenantData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_TOWNTENANTDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_TOWNTENANTDATA _size = " + save_.bins[SAVEB_TOWNTENANTDATA].Length, null);
				}
				ba.Close();

				// テナントカテゴリデータ
				saveLine_ = 20;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < townTenantDataCategory_.Length; i++)
				{
					townTenantDataCategory_[i].Serialize(ba);
				}
				save_.bins[SAVEB_TOWNTENANTDATACATEGORY] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_TOWNTENANTDATACATEGORY _size = " + save_.bins[SAVEB_TOWNTENANTDATACATEGORY].Length, null);
				}
				ba.Close();


				// トロフィー
				saveLine_ = 21;

				ba = new ByteArrayOutputStream();
				for (int i = 0; i < trophyData_.Length; i++)
				{
					trophyData_[i].Serialize(ba);
				}
				save_.bins[SAVEB_TROPHYDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_TROPHYDATA _size = " + save_.bins[SAVEB_TROPHYDATA].Length, null);
				}
				ba.Close();


				// ユーザーデータ
				saveLine_ = 22;

				ba = new ByteArrayOutputStream();
				// User data goes into two blobs: Serialize fills SAVEB_USERDATA here and
				// Serialize_add2 fills SAVEB_USERDATA2 below.
				udat_.Serialize(ba);
				save_.bins[SAVEB_USERDATA] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_USERDATA _size = " + save_.bins[SAVEB_USERDATA].Length, null);
				}
				ba.Close();


				// ユーザーデータ2
				saveLine_ = 27;

				ba = new ByteArrayOutputStream();
				udat_.Serialize_add2(ba);
				save_.bins[SAVEB_USERDATA2] = ba.ToByteArray();
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() SAVEB_USERDATA2 _size = " + save_.bins[SAVEB_USERDATA2].Length, null);
				}
				ba.Close();


				// システム系データ
				saveLine_ = 28;

				// Guest states go into sysSave_, not save_, so they are kept with the system data
				// instead of inside the slot record; each state is written as a short in
				// guestData_ order.
				ba = null;
				try
				{
					ba = new ByteArrayOutputStream();
					for (int i = 0; i < guestData_.Length; i++)
					{
						data.GuestData guestData = guestData_[i];
						StreamUtil.WriteShort(ba, (short)guestData.state_);
					}
					sysSave_.bins[SYSSAVEB_GUEST_STATE] = ba.ToByteArray();
				}
				finally
				{
					if (ba != null)
					{
						ba.Close();
					}
					// Cleared after closing so the outer finally does not close this stream a
					// second time.
					ba = null;
				}
				if (kairo.common.cfg.Config.PRINT)
				{
					kairo.unity.util.Log.Info("■AppData.java saveGame() save_.toByteArray().length = " + save_.ToByteArray().Length, null);
				}

				// The whole save_ object becomes one record; the key is a base plus the slot, e.g.
				// an auto save in slot 2 writes to RSSYS_AUTO1 + 2, a manual one to RSSYS_SAVE1 +
				// 2.
				rs = kairo.unity.io.RecordStore.OpenRecordStore( RS_SYSTEM );
				rs.WriteRecord( (auto ? RSSYS_AUTO1 : RSSYS_SAVE1) + currentSaveSlot_, save_.ToByteArray() );

				saveLine_ = 31;

				// Packs the in-game date as year*10000 + month*100 + week: year 3, month 7, week 2
				// gives 30702. The fields stay separate only while month and week are below 100.
				sysSave_.ints[(auto ? SYSSAVEI_AUTO1_DATE : SYSSAVEI_SAVE1_DATE) + currentSaveSlot_] = save_.ints[SAVEI_YEAR] * 100 * 100 + save_.ints[SAVEI_MONTH] * 100 + save_.ints[SAVEI_WEEK];
				// Money is kept in the summary as its decimal string rather than as a number.
				sysSave_.strs[(auto ? SYSSAVES_AUTO1_MONEY : SYSSAVES_SAVE1_MONEY) + currentSaveSlot_] = java.lang.JString.ValueOf(save_.lngs[SAVEL_MONEY]);
				sysSave_.strs[(auto ? SYSSAVES_AUTO1_NAME : SYSSAVES_SAVE1_NAME) + currentSaveSlot_] = save_.strs[SAVES_NAME];

				saveLine_ = 32;

				// Runs after the guest states and the slot summary are placed in sysSave_, so
				// those are the values it sees.
				SaveSystem();

				if (GameDefines.ISSaveOut)
				{
					// When the flag is set, the same serialized save_ bytes are also handed to
					// MonkeyData for export.
					Assets.Scripts.data.MonkeyData.SaveDataToAndroidExternDir(save_.ToByteArray());
				}

				saveLine_ = 33;

				if (kairo.common.cfg.Config.PRINT)
				{
					int byteSize = save_.ToByteArray().Length;
					// Kilobytes are printed as whole part and hundredths: 2560 bytes gives
					// 2560/1024 = 2 and 512*100/1024 = 50, printed as "2.50kb".
					kairo.unity.util.Log.Info("save:" + byteSize + "byte (" + (byteSize / 1024) + "." + (byteSize % 1024 * 100 / 1024) + "kb)", null);
				}

				saveLine_ = 34;
			}
			finally
			{
				// Runs on success and on any exception: closes a stream a section left open and
				// closes the record store only if it was opened.
				if (ba != null)
				{
					ba.Close();
				}
				ba = null;
				if (rs != null)
				{
					rs.CloseRecordStore();
				}
				rs = null;
			}
		}

		/// <summary>
		/// ゲームのロード </summary>
		public void LoadGame(int slot)
		{
			// Delegates to the two-argument overload, always passing false as the second argument.
			this.LoadGame(slot, false);
		}
	}

}
