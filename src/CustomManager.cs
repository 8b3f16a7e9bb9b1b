/*
 * Sets up one tile on the level-select map. The object name is the key into Global.Customs. Start
 * sets the tile's picture and name, colours it white (open) or gray (locked) in SetOpen, and shows
 * earned stars from Global.CurrentRole.starNum. Other code reads the open state through GetOpen.
 */
using UnityEngine;

// 关卡脚本
public class CustomManager : MonoBehaviour
{
		/// <summary>
		/// 关卡类
		/// </summary>
		public UiCustom MUiCustom;
		/// <summary>
		/// 星请数（0~ 3）
		/// </summary>
		public UISprite[] StarsUiSprites;
		/// <summary>
		/// 关卡ID
		/// </summary>
		private string customName;
		/// <summary>
		/// 关卡图片
		/// </summary>
		private UISprite mUiSprite;
		/// <summary>
		/// 关卡名
		/// </summary>
		private UILabel mUiLabel;

		private bool isOpen;

		void Awake ()
		{
				mUiSprite = transform.FindChild ("001_image_background").GetComponent<UISprite> ();
				mUiLabel = transform.FindChild ("Label").GetComponent<UILabel> ();
		}
    
		void Start ()
		{
				customName = name;
				MUiCustom = Global.Customs [customName];
				UIAtlas atlas = null;
				// Levels above 3 take their atlas from Global.LevelCustomAtlases, keyed by the
				// level number as text. Lower levels keep the sprite's current atlas and only set
				// its name to AtlasName.
				if(MUiCustom.Level>3){
						atlas=Global.LevelCustomAtlases[MUiCustom.Level.ToString()];
						mUiSprite.atlas=atlas;
				}else{
				mUiSprite.atlas.name = MUiCustom.AtlasName;
				}
				mUiSprite.spriteName = MUiCustom.SpriteName;
				mUiLabel.text = MUiCustom.Name;
			
				SetOpen ();
				
				// Tile 11100 hides every star sprite.
				if (MUiCustom.ID.Equals ("11100")) {
						
						for (int i=0; i < StarsUiSprites.Length; i ++) {
								
								StarsUiSprites [i].enabled = false;
						}
				}
				
				if (Global.CurrentRole.starNum.ContainsKey (MUiCustom.ID)) {
				
						int starNo = Global.CurrentRole.starNum [MUiCustom.ID];
						
						SetStarNo (starNo);
				
				}
		
		}
		/// <summary>
		/// 设置关卡是显示灰色还是彩色
		/// </summary>
		void SetOpen ()
		{
				// The listed IDs are always open, except 11101, which stays locked while
				// Global.LoadOnce is 0.
				if (MUiCustom.ID.Equals ("11101") || MUiCustom.ID.Equals ("11100") || MUiCustom.ID.Equals ("11201") || MUiCustom.ID.Equals ("11301") ||
			     MUiCustom.ID.Equals ("11401") || MUiCustom.ID.Equals ("11501") || MUiCustom.ID.Equals ("11601") || MUiCustom.ID.Equals ("11701") ||
			     MUiCustom.ID.Equals ("11801") || MUiCustom.ID.Equals ("11901") || MUiCustom.ID.Equals ("12001") || MUiCustom.ID.Equals ("12101") ||
			     MUiCustom.ID.Equals ("12201") || MUiCustom.ID.Equals ("12301") || MUiCustom.ID.Equals ("12401") || MUiCustom.ID.Equals ("12501") ||
			     MUiCustom.ID.Equals ("12601")) {
						mUiSprite.color = Color.white;
						isOpen = true;
						if (Global.LoadOnce == 0 && MUiCustom.ID.Equals ("11101")) {
								mUiSprite.color = Color.gray;
								isOpen = false;
						}
						
				} else {
						string id = MUiCustom.Level.ToString ();
						// Any other tile opens once the previous entry is done. Example: Level 2
						// with Customs "5" opens if completeList["2"] contains 4. Customs that is
						// not an integer makes Convert.ToInt32 throw.
						int previousCustomsId = System.Convert.ToInt32 (MUiCustom.Customs) - 1;
						if (Global.CurrentRole.completeList != null && Global.CurrentRole.completeList.ContainsKey (id) &&
			       Global.CurrentRole.completeList [id].Contains (previousCustomsId)) {
								mUiSprite.color = Color.white;
								isOpen = true;
						} else {
								mUiSprite.color = Color.gray;
								isOpen = false;
						}
						
				}
		}
		/// <summary>
		/// 供外调用
		/// </summary>
		/// <returns><c>true</c>, if open was gotten, <c>false</c> otherwise.</returns>
		public bool GetOpen ()
		{
		
				return isOpen;
		}
    
		/// <summary>
		/// 根据星级进行设置
		/// </summary>
		/// <param name="starNo">Star no.</param>
		void SetStarNo (int starNo)
		{
				// Clamps to the number of star sprites. For example, 5 stars with 3 sprites lights
				// all 3, and zero or negative values light none.
				if (starNo > StarsUiSprites.Length)
						starNo = StarsUiSprites.Length;
				for (int i = 0; i < starNo; i++) {
						StarsUiSprites [i].spriteName = "star";
				
				}
		}
}
