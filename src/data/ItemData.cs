namespace data
{
	using AppData = main.AppData;
	using FastVector = kairo.unity.util.FastVector;
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// アイテムデータ </summary>
	public class ItemData
	{
		//===============================================
		// [定数]
		//===============================================
		// 使い方 (useType_)。1: 1つの商品棚を特売 3: まわりの棚のハートを早める 4: まわりの棚の在庫の上限を上げる 5: まわりの棚を品出しする
		public const int TP_1 = 1;
		public const int TP_3_CHARGESPEEDUP = 3;
		public const int TP_4_STOCKUP = 4;
		public const int TP_5_RESTOCK = 5;

		// 種類(0:経営 1:装備 2:強化)ごとのアイコン種類
		public static readonly int[] ICON_TYPE = { 24, 25, 26 };
		// 研究の相性ごとのアイコン番号
		public static readonly int[] CLERKUPITEM_ICON = { 0, 1, 2, 3 };

		//===============================================
		// [static]
		//===============================================
		public static FastVector itemData_typeBusinessList;
		public static FastVector itemData_typeEquipList;
		public static FastVector itemData_typeStrengthList;

		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		public int type_;
		public int icon_;
		public int useType_;
		// 使ったときの効果の値 (特売・ハート: 時間、在庫の上限: 個数)
		public int useValue_;
		public int rankItem_;
		public int sellGroup_ = -1;
		public int dropItemCategory_ = -1;
		public int dropItemRate_;
		public int[] combiStoreForm_ = new int[0];
		public int[] researchGetExp_ = new int[2];

		//===============================================
		// [ゲームごと]
		//===============================================
		public int state_;
		public int lv_ = 1;
		public int haveNum_;
		public int restNum_;
		public bool new_;

		// 落とすアイテムを選ぶときの作業用
		public int temp_dropItemValue;

		public ItemData()
		{
		}

		//===============================================
		// [method]
		//===============================================
		public void Init()
		{
			state_ = 0;
			lv_ = 1;
			haveNum_ = 0;
			restNum_ = 0;
			new_ = false;
			temp_dropItemValue = 0;
		}

		public void NewGame()
		{
			Init();
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteShort(os, (short)lv_);
			StreamUtil.WriteShort(os, (short)haveNum_);
			StreamUtil.WriteShort(os, (short)restNum_);
			StreamUtil.WriteBoolean(os, new_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			lv_ = StreamUtil.ReadShort(stream);
			haveNum_ = StreamUtil.ReadShort(stream);
			restNum_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
		}

		/// <summary>
		/// 状態変更。1 = 発見済み </summary>
		public void ChangeState(int state)
		{
			state_ = state;
		}

		public void AddItem(bool isNew, int num = 1)
		{
			if (state_ == 0)
			{
				ChangeState(1);
			}
			haveNum_ += num;
			if (isNew)
			{
				new_ = true;
			}
		}

		public void SubItem()
		{
			haveNum_ = AppData.ClampMin(haveNum_ - 1, 0);
		}

		//===============================================
		// [static method]
		//===============================================
		/// <summary>
		/// 新しく手に入ったアイテムがあるか。typeBits は種類(type_)のビット </summary>
		public static bool IsExistNewMark(int typeBits)
		{
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < apdat.itemData_.Length; i++)
			{
				ItemData itemData = apdat.itemData_[i];
				if (itemData.new_ && itemData.haveNum_ > 0 && (typeBits & (1 << itemData.type_)) != 0)
				{
					return true;
				}
			}
			return false;
		}
	}
}
