using data;
using kairo.unity.m3d4.util3d;
using main;

namespace game {
	/// <summary>
	/// 一緒に来店したお客様のまとまり (店員・通行人は1人のグループ)
	/// </summary>
	public class Group {
		/// <summary>ついて歩く人の1人あたりのリーダー位置の記録数</summary>
		private const int SAVELEADERPOS_NUM = 8;

		public int uid_;
		/// <summary>先頭を歩く人</summary>
		public Human leader_;
		/// <summary>メンバー全員 ([0] がリーダー)</summary>
		public Human[] sub_;
		/// <summary>0 行動中 / 1 終了 (リーダーが帰った)</summary>
		public int state_;
		/// <summary>リーダーの歩いた位置の記録 ([0] が最新)</summary>
		public Vector3D[] saveLeaderPosAry_;

		public void Init(int humanNum) {
			state_ = 0;
			leader_ = null;
			saveLeaderPosAry_ = new Vector3D[SAVELEADERPOS_NUM * humanNum];
			for (int i = 0; i < saveLeaderPosAry_.Length; i++) {
				saveLeaderPosAry_[i] = new Vector3D();
			}
		}

		public void Update() {
			if (state_ != 0 || leader_ == null) {
				return;
			}
			Vector3D last = saveLeaderPosAry_[0];
			if (last.x_ != leader_.pos_.x_ || last.z_ != leader_.pos_.z_) {
				Update_saveLeaderPos();
			}
		}

		/// <summary>
		/// リーダーの今の位置を記録の先頭に入れる (一番古い記録は捨てる)
		/// </summary>
		public void Update_saveLeaderPos() {
			if (leader_ == null) {
				return;
			}
			Vector3D oldest = saveLeaderPosAry_[saveLeaderPosAry_.Length - 1];
			for (int i = saveLeaderPosAry_.Length - 1; i > 0; i--) {
				saveLeaderPosAry_[i] = saveLeaderPosAry_[i - 1];
			}
			oldest.Set(leader_.pos_);
			saveLeaderPosAry_[0] = oldest;
		}

		public void ChangeState(int state) {
			state_ = state;
		}

		public bool IsLeader(Human human) {
			return leader_ == human;
		}

		/// <summary>
		/// メンバーそれぞれの所持金を決める (お客様のレベルが高いほど多く持っている)
		/// </summary>
		public void SetHaveMoney() {
			for (int i = 0; i < sub_.Length; i++) {
				Human human = sub_[i];
				if (human == null) {
					continue;
				}
				GuestData guestData = human.GetGuestData();
				int priceMax = AppData.ClampMin(ShelfData.data_priceMax, 1);
				human.haveMoneyMax_ = AppData.RateConvert(guestData.lv_, 1, 99, priceMax, priceMax * 10, true);
				human.haveMoney_ = human.haveMoneyMax_;
			}
		}

		/// <summary>
		/// マップ内で使われていない一番小さいグループ番号
		/// </summary>
		public static int GetGroupUniqueId(Map map) {
			int uid = 0;
			bool isUsed = true;
			while (isUsed) {
				isUsed = false;
				for (int i = 0; i < map.groups_.Size(); i++) {
					Group group = (Group)map.groups_.ElementAt(i);
					if (group.uid_ == uid) {
						isUsed = true;
						uid++;
						break;
					}
				}
			}
			return uid;
		}
	}
}
