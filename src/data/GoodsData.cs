namespace data
{
	using AppData = main.AppData;
	using Map = game.Map;
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 商品データ </summary>
	public class GoodsData
	{
		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		public int flag_;
		public int setGoodsType_;
		public int[] storeForm_ = new int[0];
		public int cookHp_;
		public int noteChargeType_;
		public int[] visitRate_ = { 100, 100 };
		public int[] surroundEff_ = { -1, 0, 0 };
		public int iconType_;
		public int icon_;
		public int[][] xlsInitParam_ = { new int[2], new int[2], new int[2], new int[2], new int[2] };
		public int[] xlsInitLandP_ = new int[8];
		public int[] xlsLvUpExp_ = new int[2];

		//===============================================
		// [ゲームごと]
		//===============================================
		public int state_;
		public int lv_ = 1;
		public int exp_;
		public int haveNum_;
		public bool new_;
		public bool isNewSet_;
		public int[] researchParamUp_ = new int[3];
		// 今どこかの棚に置かれているか(毎フレーム計算)
		public bool isSet_;

		private int[] iconDrawInfo_ = new int[3];

		public GoodsData()
		{
		}

		//===============================================
		// [method]
		//===============================================
		public void NewGame()
		{
			state_ = 0;
			lv_ = 1;
			exp_ = 0;
			haveNum_ = 0;
			new_ = false;
			isNewSet_ = false;
			isSet_ = false;
			for (int i = 0; i < researchParamUp_.Length; i++)
			{
				researchParamUp_[i] = 0;
			}
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteShort(os, (short)lv_);
			StreamUtil.WriteInt(os, exp_);
			StreamUtil.WriteShort(os, (short)haveNum_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteBoolean(os, isNewSet_);
			for (int i = 0; i < researchParamUp_.Length; i++)
			{
				StreamUtil.WriteInt(os, researchParamUp_[i]);
			}
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			lv_ = StreamUtil.ReadShort(stream);
			exp_ = StreamUtil.ReadInt(stream);
			haveNum_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			isNewSet_ = StreamUtil.ReadBoolean(stream);
			for (int i = 0; i < researchParamUp_.Length; i++)
			{
				researchParamUp_[i] = StreamUtil.ReadInt(stream);
			}
		}

		/// <summary>
		/// 状態変更。2 = 所持 </summary>
		public void ChangeState(int state)
		{
			if (state_ != state && state == 2)
			{
				new_ = true;
				// 販売できるようになった商品は1つ手に入る (棚に並べられる)
				AddGoods(1);
			}
			state_ = state;
		}

		public void AddGoods(int num)
		{
			haveNum_ += num;
		}

		public void SubGoods()
		{
			haveNum_ = AppData.ClampMin(haveNum_ - 1, 0);
		}

		/// <summary>
		/// 初めて設置した </summary>
		public void UpdateNetSet()
		{
			isNewSet_ = true;
		}

		/// <summary>
		/// アイコン描画情報 {id, アイコン種類, アイコン番号} </summary>
		public int[] GetIconDrawInfo(bool isShelf)
		{
			iconDrawInfo_[0] = id_;
			iconDrawInfo_[1] = iconType_;
			iconDrawInfo_[2] = icon_;
			return iconDrawInfo_;
		}

		public int GetLvUpExp(int lv)
		{
			return AppData.RateConvert(lv, 1, 99, xlsLvUpExp_[0], xlsLvUpExp_[1], true);
		}

		public void LvUp(int num)
		{
			lv_ = AppData.ClampMax(lv_ + num, 99);
		}

		/// <summary>
		/// パラメータ(レベルと研究による上昇込み) </summary>
		public int GetParam(int index, Map map)
		{
			int v = AppData.RateConvert(lv_, 1, 99, xlsInitParam_[index][0], xlsInitParam_[index][1], true);
			if (index < researchParamUp_.Length)
			{
				v += researchParamUp_[index];
			}
			if (index == 0)
			{
				return AppData.Clamp(v, 0, 75000);
			}
			return AppData.Clamp(v, 0, 9999);
		}

		//===============================================
		// [static method]
		//===============================================
		/// <summary>
		/// 店形式・陳列棚・商品を比べて、陳列できる種類かを確認 </summary>
		public static bool IsCanAppear(StoreFormData storeFormData, ShelfData shelfData, GoodsData goodsData)
		{
			if (shelfData.setGoodsType_ != goodsData.setGoodsType_)
			{
				return false;
			}
			if (goodsData.storeForm_.Length == 0)
			{
				return true;
			}
			for (int i = 0; i < goodsData.storeForm_.Length; i++)
			{
				if (goodsData.storeForm_[i] == storeFormData.id_)
				{
					return true;
				}
			}
			return false;
		}
	}
}
