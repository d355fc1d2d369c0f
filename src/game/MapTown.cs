using System;
using java.io;
using kairo.unity.io;
using kairo.unity.m3d4.util3d;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using data;
using form;

namespace game
{
	/// <summary>
	/// 街のフィールド。区画 (MapchipTown) の並びは AppData.mapchipTown_[y][x] に置く。
	/// </summary>
	public class MapTown
	{
		// 空き地の旗のアニメ (フレームの区切り。0 と 2 の区間で跳ねる)
		public static readonly int[] VACANT_F_ANIME = new int[] { 6, 12, 18, 40 };

		// 区画 (x, y) の画面座標 [y][x] = {sx, sy} (区画の左の角)
		public static int[][][] MAPCHIP_SPOS;

		// 取得のチャンスの札 (公園と空き地) の大きさ
		private const int GETCHANCE_TAG_W = 47;
		private const int GETCHANCE_TAG_H = 13;

		private Vector3D saveCameraPos_;
		private Vector3D saveCursorPos_;
		private int saveScale_;

		public MapTown()
		{
			saveCameraPos_ = new Vector3D();
			saveCursorPos_ = new Vector3D();
			saveScale_ = 100;
		}

		/// <summary>
		/// 街 townMapId のフィールドを作り、AppData.mapTown_ と AppData.mapchipTown_ に入れる。
		///
		/// 形は資源レコード RSRES_MAP (5) の "town&lt;townMapId&gt;.txt" (src/res/5/) から読む。UTF-8 のテキストで 1 行 1 項目、
		/// 項目の中はタブ区切り。空の行と '#' で始まる行は読み飛ばす。
		///   数で始まる行 … 区画の 1 行 (北 y=0 から順、行の中は西 x=0 から東へ)。値は AppData.mapchipTownData_ の id (添字)。
		///                  行はどれも同じ長さ。
		///   maxpoint &lt;p0&gt; … &lt;p7&gt;   … 全区画の街ポイントの上限 (なければ 1000)。
		///   initpoint &lt;p0&gt; … &lt;p7&gt;  … 全区画の街ポイントの初期値 (なければ 0)。
		///   point &lt;x&gt; &lt;y&gt; &lt;上限 p0..p7&gt; &lt;初期値 p0..p7&gt; … 区画 (x, y) だけの値。
		/// 街ポイントの並びは MapchipTown.TOWN_POINT (0 人気、1 地価、… 7 埋蔵)。
		/// </summary>
		public static void CreateMap(int townMapId)
		{
			AppData apdat = AppData.GetInstance();
			string name = "town" + townMapId + ".txt";
			string[] lines = LoadLines(name);

			FastVector rows = new FastVector();
			FastVector pointLines = new FastVector();
			int[] maxPoint = null;
			int[] initPoint = null;
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] cells = StringUtil.Split(line, "\t", true, true, false);
				int dummy;
				if (int.TryParse(cells[0], out dummy))
				{
					rows.AddElement(ToInts(cells, 0));
					continue;
				}
				string key = cells[0].ToLower();
				if (key == "maxpoint")
				{
					maxPoint = ToInts(cells, 1);
				}
				else if (key == "initpoint")
				{
					initPoint = ToInts(cells, 1);
				}
				else if (key == "point")
				{
					pointLines.AddElement(ToInts(cells, 1));
				}
			}
			if (rows.Size() == 0)
			{
				throw new Exception(name + ": no rows");
			}

			int h = rows.Size();
			int w = ((int[])rows.ElementAt(0)).Length;
			apdat.mapchipTown_ = new MapchipTown[h][];
			MAPCHIP_SPOS = new int[h][][];
			for (int y = 0; y < h; y++)
			{
				int[] row = (int[])rows.ElementAt(y);
				if (row.Length != w)
				{
					throw new Exception(name + ": row " + y + " has " + row.Length + " lots, not " + w);
				}
				apdat.mapchipTown_[y] = new MapchipTown[w];
				MAPCHIP_SPOS[y] = new int[w][];
				for (int x = 0; x < w; x++)
				{
					MapchipTown mapchipTown = new MapchipTown(x, y, row[x]);
					mapchipTown.SetInitTownPoint(maxPoint, initPoint);
					apdat.mapchipTown_[y][x] = mapchipTown;
					MAPCHIP_SPOS[y][x] = new int[] { (x + y) * 20, (y - x) * 10 };
				}
			}
			for (int i = 0; i < pointLines.Size(); i++)
			{
				int[] args = (int[])pointLines.ElementAt(i);
				MapchipTown mapchipTown = GetMapchip(args[0], args[1]);
				if (mapchipTown == null)
				{
					continue;
				}
				int[] max = new int[(args.Length - 2) / 2];
				int[] init = new int[max.Length];
				for (int j = 0; j < max.Length; j++)
				{
					max[j] = args[2 + j];
					init[j] = args[2 + max.Length + j];
				}
				mapchipTown.SetInitTownPoint(max, init);
			}

			MapTown mapTown = new MapTown();
			int[] center = MAPCHIP_SPOS[h / 2][w / 2];
			mapTown.saveCameraPos_.Set(center[0], center[1], 0);
			mapTown.saveCursorPos_.Set(center[0], center[1], 0);
			apdat.mapTown_ = mapTown;
		}

		private static string[] LoadLines(string name)
		{
			JarInflater ji = null;
			try
			{
				byte[] record = RecordStore.ReadRecord(AppData.RS_RESOURCE, AppData.RSRES_MAP);
				if (record == null)
				{
					throw new Exception("resource record " + AppData.RSRES_MAP + " (maps) is missing");
				}
				ji = new JarInflater(record);
				string[] lines = StringUtil.LoadStringArray(ji, name);
				if (lines == null)
				{
					throw new Exception("map file " + name + " is missing");
				}
				return lines;
			}
			finally
			{
				if (ji != null)
				{
					ji.Close();
				}
			}
		}

		private static int[] ToInts(string[] cells, int start)
		{
			int[] values = new int[cells.Length - start];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = int.Parse(cells[start + i]);
			}
			return values;
		}

		/// <summary>
		/// 区画 (x, y)。街の外なら null
		/// </summary>
		public static MapchipTown GetMapchip(int x, int y)
		{
			if (!IsInMap(x, y))
			{
				return null;
			}
			return AppData.GetInstance().mapchipTown_[y][x];
		}

		public static bool IsInMap(int[] address)
		{
			return IsInMap(address[0], address[1]);
		}

		public static bool IsInMap(int x, int y)
		{
			MapchipTown[][] mapchipTown = AppData.GetInstance().mapchipTown_;
			if (mapchipTown == null)
			{
				return false;
			}
			return y >= 0 && y < mapchipTown.Length && x >= 0 && x < mapchipTown[y].Length;
		}

		/// <summary>
		/// 区画を奥 (画面の上) から描く。isOnlyGround なら取得のチャンスの札の位置は更新しない。exceptAddress の区画は描かない。
		/// </summary>
		public void Draw(Graphics g, bool isOnlyGround, int[] exceptAddress)
		{
			AppData apdat = AppData.GetInstance();
			MapchipTown[][] mapchipTown = apdat.mapchipTown_;
			int[] cpos = new int[2];
			int h = mapchipTown.Length;
			int w = mapchipTown[0].Length;
			// 奥 (描く位置の上) の区画から。区画の並びで y - x が同じものは同じ高さに描かれる
			int[] cposBase = new int[2];
			UserData.ConvertScreenToCamera(new int[] { 0, 0 }, cposBase);
			UserData.ConvertScreenToCamera(new int[] { 0, 1 }, cpos);
			bool isDownward = cpos[1] > cposBase[1];
			for (int n = 0; n < w + h - 1; n++)
			{
				int d = isDownward ? n - (w - 1) : (h - 1) - n;
				for (int x = w - 1; x >= 0; x--)
				{
					int y = d + x;
					if (y < 0 || y >= h)
					{
						continue;
					}
					MapchipTown chip = mapchipTown[y][x];
					chip.touchDrawPos_getChance_[0] = -1;
					chip.touchDrawPos_getChance_[1] = -1;
					if (exceptAddress != null && exceptAddress[0] == x && exceptAddress[1] == y)
					{
						continue;
					}
					UserData.ConvertScreenToCamera(MAPCHIP_SPOS[y][x], cpos);
					if (cpos[0] < TownForm.VIEW_X - 80 || cpos[0] > TownForm.VIEW_X + TownForm.VIEW_W + 40
						|| cpos[1] < TownForm.VIEW_Y - 40 || cpos[1] > TownForm.VIEW_Y + TownForm.VIEW_H + 80)
					{
						continue;
					}
					MapchipTownData.Draw_mapchip(g, cpos[0], cpos[1], 0, chip.GetMapchipTownData(), 1, 0);
					if (isOnlyGround)
					{
						continue;
					}
					bool isPark = chip.store_ != null && chip.store_.type_ == Store.TYPE_PARK;
					bool isVacant = MapchipTownData.mapchipTownData_vacant != null && chip.GetMapchipTownData().id_ == MapchipTownData.mapchipTownData_vacant.id_;
					if (isPark || isVacant)
					{
						chip.touchDrawPos_getChance_[0] = cpos[0] + 20 - GETCHANCE_TAG_W / 2;
						chip.touchDrawPos_getChance_[1] = cpos[1] - 30 - GETCHANCE_TAG_H;
					}
				}
			}
		}

		public void SetSaveCameraPos(Vector3D pos)
		{
			saveCameraPos_.Set(pos);
		}

		public void SetSaveCursorPos(Vector3D pos)
		{
			saveCursorPos_.Set(pos);
		}

		public void SetSaveScale(int scale)
		{
			saveScale_ = scale;
		}

		public Vector3D BackSaveCameraPos()
		{
			return saveCameraPos_;
		}

		public Vector3D BackSaveCursorPos()
		{
			return saveCursorPos_;
		}

		public int BackSaveScale()
		{
			return saveScale_;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteVector3D(os, saveCameraPos_);
			StreamUtil.WriteVector3D(os, saveCursorPos_);
			StreamUtil.WriteInt(os, saveScale_);
		}

		public void Deserialize(InputStream stream)
		{
			saveCameraPos_ = StreamUtil.ReadVector3D(stream);
			saveCursorPos_ = StreamUtil.ReadVector3D(stream);
			saveScale_ = StreamUtil.ReadInt(stream);
		}
	}
}
