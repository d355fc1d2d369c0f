using System;
using System.Reflection;

using kairo.common.cfg;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;

using main;
using game;
using data;

namespace form
{
	/// <summary>
	/// 起動画面。システムデータ・リソース・データ表を読み込んでタイトルへ
	/// </summary>
	public class BootForm : MyFormBase
	{
		private const int STEP_SYSSAVE = 0;
		private const int STEP_RESOURCE = 1;
		private const int STEP_DATA = 2;
		private const int STEP_SETTING = 3;
		private const int STEP_END = 4;

		// 画像・スプライト・音の数
		public const int RES_IMG_NUM = 1024;
		public const int RES_SEB_NUM = 256;

		private AppData apdat_;
		private FormManager formMan_;
		private int step_;

		public BootForm() : base(AppData.FORMID_BOOT)
		{
		}

		public override string ToString()
		{
			return "BootForm:" + step_;
		}

		public override bool Init()
		{
			apdat_ = AppData.GetInstance();
			formMan_ = FormManager.GetInstance();
			step_ = STEP_SYSSAVE;
			return true;
		}

		public override bool Update()
		{
			switch (step_)
			{
				case STEP_SYSSAVE:
					LoadSystem();
					break;
				case STEP_RESOURCE:
					LoadResource();
					break;
				case STEP_DATA:
					LoadData();
					break;
				case STEP_SETTING:
					UserData.GetInstance().Setting();
					break;
				case STEP_END:
					formMan_.ChangeCurrentForm(apdat_.frmTitle_, false);
					return true;
			}
			step_++;
			return true;
		}

		public override void Draw(Graphics g)
		{
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawString("Now Loading...", view_.GetGameWidth() / 2, view_.GetGameHeight() / 2, Graphics.HCENTER);
		}

		public override bool Resume()
		{
			return true;
		}

		public override bool Finish()
		{
			return true;
		}

		/// <summary>
		/// システムデータを読む。なければ初期値で作る
		/// </summary>
		private void LoadSystem()
		{
			byte[] data = RecordStore.ReadRecord(AppData.RS_SYSTEM, AppData.RSSYS_SYSSAVE);
			if (data != null)
			{
				apdat_.sysSave_.Load(data);
			}
			else
			{
				// 初めての起動: 何も保存していないシステムデータから
				apdat_.sysSave_ = new Property(AppData.SYSSAVEP_END, AppData.SYSSAVEI_END, AppData.SYSSAVEL_END, AppData.SYSSAVES_END, AppData.SYSSAVEB_END);
				apdat_.sysSave_.ints[AppData.SYSSAVEI_VER] = AppData.APPLI_VERSION;
				apdat_.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL] = 3;
				apdat_.sysSave_.ints[AppData.SYSSAVEI_SE_LEVEL] = 3;
				apdat_.sysSave_.ints[AppData.SYSSAVEI_CURRENT_SAVE] = -1;
				apdat_.SaveSystem();
			}
			if (apdat_.sysSave_.bins[AppData.SYSSAVEB_GUEST_STATE] == null)
			{
				apdat_.sysSave_.bins[AppData.SYSSAVEB_GUEST_STATE] = new byte[0];
			}
			SoundPlayer player = SoundPlayer.GetInstance();
			player.SetVolume(0, apdat_.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL] * 51);
			player.SetVolume(1, apdat_.sysSave_.ints[AppData.SYSSAVEI_SE_LEVEL] * 51);
		}

		/// <summary>
		/// 画像・音のリソース
		/// </summary>
		private void LoadResource()
		{
			apdat_.resCom_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resMapChip_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resMapChipNight_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resMapChipTown_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resMapChipTownNight_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resEffect_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resHuman_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resClerk_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resFukidashi_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resComBuild_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resComEventBack_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resComContest_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resComChara_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resComNews_ = new ResourceManager(RES_IMG_NUM, RES_SEB_NUM, 0);
			apdat_.resSound_ = new ResourceManager(0, 0, AppData.SOUND_FILENAME[0].Length + AppData.SOUND_FILENAME[1].Length);
			for (int i = 0; i < AppData.BGM.Length; i++)
			{
				apdat_.resSound_.sound[AppData.BGM[i]].SetLoop(1);
			}
		}

		/// <summary>
		/// データ表 (リソース RSRES_XLS のタブ区切りテキスト)
		/// </summary>
		private void LoadData()
		{
			JarInflater ji = new JarInflater(RecordStore.ReadRecord(AppData.RS_RESOURCE, AppData.RSRES_XLS));
			try
			{
				apdat_.shelfData_ = LoadTable<ShelfData>(ji, "ShelfData");
				apdat_.mapchipData_ = LoadTable<MapchipData>(ji, "MapchipData");
				apdat_.mapchipTownData_ = LoadTable<MapchipTownData>(ji, "MapchipTownData");
				apdat_.guestData_ = LoadTable<GuestData>(ji, "GuestData");
				apdat_.growTypeData_ = LoadTable<GrowTypeData>(ji, "GrowTypeData");
				apdat_.contestData_ = LoadTable<ContestData>(ji, "ContestData");
				apdat_.storeFormData_ = LoadTable<StoreFormData>(ji, "StoreFormData");
				apdat_.itemData_ = LoadTable<ItemData>(ji, "ItemData");
				apdat_.materialData_ = LoadTable<MaterialData>(ji, "MaterialData");
				apdat_.goodsData_ = LoadTable<GoodsData>(ji, "GoodsData");
				apdat_.goodsCombiData_ = LoadTable<GoodsCombiData>(ji, "GoodsCombiData");
				apdat_.trophyData_ = LoadTable<TrophyData>(ji, "TrophyData");
				apdat_.rankUpPrizeData_ = LoadTable<RankUpPrizeData>(ji, "RankUpPrizeData");
				apdat_.layoutData_ = LoadTable<LayoutData>(ji, "LayoutData");
				apdat_.townTenantData_ = LoadTable<TownTenantData>(ji, "TownTenantData");
				apdat_.townTenantDataCategory_ = LoadTable<TownTenantDataCategory>(ji, "TownTenantDataCategory");
				apdat_.townMapData_ = LoadTable<TownMapData>(ji, "TownMapData");
				apdat_.policyData_ = LoadTable<PolicyData>(ji, "PolicyData");
				apdat_.openingHoursData_ = LoadTable<OpeningHoursData>(ji, "OpeningHoursData");
				apdat_.rouletteData_ = LoadTable<RouletteData>(ji, "RouletteData");
				apdat_.eventData_ = LoadTable<EventData>(ji, "EventData");
				apdat_.lineupList_ = new Lineup[0];
				apdat_.eventNum_ = new int[apdat_.eventData_.Length];
				apdat_.delayEvents_ = new FastVector();
			}
			finally
			{
				ji.Close();
			}
		}

		/// <summary>
		/// name.txt を表として読む。1行目は列名 (T の public フィールド名)、2行目から1行が1件 (添字 = 行番号)。
		/// 値: 数値・文字列 ("\n" は改行)、配列は "," 区切り、二重配列 (スクリプト) は行を "|" で区切る。
		/// 空行と "#" で始まる行は読まない
		/// </summary>
		public static T[] LoadTable<T>(JarInflater ji, string name) where T : new()
		{
			string[] lines = StringUtil.LoadStringArray(ji, name + ".txt");
			if (lines == null)
			{
				if (Config.PRINT) Log.Info("LoadTable: no " + name);
				return new T[0];
			}
			FieldInfo[] fields = null;
			System.Collections.Generic.List<T> rows = new System.Collections.Generic.List<T>();
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Length == 0 || lines[i].StartsWith("#"))
				{
					continue;
				}
				string[] cells = StringUtil.Split(lines[i], "\t");
				if (fields == null)
				{
					fields = new FieldInfo[cells.Length];
					for (int j = 0; j < cells.Length; j++)
					{
						fields[j] = typeof(T).GetField(cells[j], BindingFlags.Public | BindingFlags.Instance);
						if (fields[j] == null)
						{
							throw new ArgumentException(name + ": no column " + cells[j]);
						}
					}
					continue;
				}
				T row = new T();
				for (int j = 0; j < cells.Length && j < fields.Length; j++)
				{
					fields[j].SetValue(row, ParseCell(fields[j].FieldType, cells[j]));
				}
				rows.Add(row);
			}
			return rows.ToArray();
		}

		private static object ParseCell(Type type, string cell)
		{
			if (type == typeof(string)) return cell.Replace("\\n", "\n");
			if (type == typeof(int)) return cell.Length == 0 ? 0 : int.Parse(cell);
			if (type == typeof(long)) return cell.Length == 0 ? 0L : long.Parse(cell);
			if (type == typeof(short)) return cell.Length == 0 ? (short)0 : short.Parse(cell);
			if (type == typeof(sbyte)) return cell.Length == 0 ? (sbyte)0 : sbyte.Parse(cell);
			if (type == typeof(byte)) return cell.Length == 0 ? (byte)0 : byte.Parse(cell);
			if (type == typeof(float)) return cell.Length == 0 ? 0f : float.Parse(cell, System.Globalization.CultureInfo.InvariantCulture);
			if (type == typeof(bool)) return cell == "1" || cell == "true";
			if (type.IsArray)
			{
				Type element = type.GetElementType();
				string[] parts = cell.Length == 0 ? new string[0] : StringUtil.Split(cell, element.IsArray ? "|" : ",");
				Array array = Array.CreateInstance(element, parts.Length);
				for (int i = 0; i < parts.Length; i++)
				{
					array.SetValue(ParseCell(element, parts[i]), i);
				}
				return array;
			}
			throw new ArgumentException("unsupported column type " + type);
		}
	}
}
