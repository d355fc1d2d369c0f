namespace data
{
	using AppData = main.AppData;
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 商品の組み合わせ(研究で見つける新商品)データ </summary>
	public class GoodsCombiData
	{
		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		// 元の商品
		public int goods_material_;
		// 使うアイテム(-1:なし)
		public int[] item_material_ = new int[0];
		// できる商品
		public int goods_product_;

		//===============================================
		// [ゲームごと]
		//===============================================
		public int state_;
		public bool new_;

		public GoodsCombiData()
		{
		}

		public void NewGame()
		{
			state_ = 0;
			new_ = false;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
		}

		/// <summary>
		/// 状態変更。1 = 発見済み </summary>
		public void ChangeState(int state)
		{
			if (state_ != state && state == 1)
			{
				new_ = true;
			}
			state_ = state;
		}

		//===============================================
		// [static method]
		//===============================================
		/// <summary>
		/// 商品とアイテムの組み合わせに合う組み合わせデータを探す。無ければ null </summary>
		public static GoodsCombiData ChGoodsCombiData(GoodsData goodsData, ItemData[] itemDatas)
		{
			AppData apdat = AppData.GetInstance();
			bool[] used = new bool[itemDatas.Length];
			for (int i = 0; i < apdat.goodsCombiData_.Length; i++)
			{
				GoodsCombiData combi = apdat.goodsCombiData_[i];
				if (combi.goods_material_ != goodsData.id_)
				{
					continue;
				}
				for (int j = 0; j < used.Length; j++)
				{
					used[j] = false;
				}
				bool isMatch = true;
				for (int k = 0; k < combi.item_material_.Length && isMatch; k++)
				{
					if (combi.item_material_[k] == -1)
					{
						continue;
					}
					isMatch = false;
					for (int j = 0; j < itemDatas.Length; j++)
					{
						if (!used[j] && itemDatas[j] != null && itemDatas[j].id_ == combi.item_material_[k])
						{
							used[j] = true;
							isMatch = true;
							break;
						}
					}
				}
				if (isMatch)
				{
					return combi;
				}
			}
			return null;
		}

		/// <summary>
		/// 新しく見つけた組み合わせがあるか </summary>
		public static bool IsExistNewMarkAll()
		{
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < apdat.goodsCombiData_.Length; i++)
			{
				if (apdat.goodsCombiData_[i].state_ == 1 && apdat.goodsCombiData_[i].new_)
				{
					return true;
				}
			}
			return false;
		}
	}
}
