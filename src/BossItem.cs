/*
 * Shows one boss card in a carousel. Start reads the card's name and description from the current
 * region's snipe-job list at index m_id. It then picks the card's frame and overlays by comparing
 * m_id with the player's progress. The first Update sets the boss picture from preloaded region
 * arrays through loadBossImage. m_id must be set before Start runs, because it indexes both the
 * job list and the image arrays. setScl lets an owner resize the card and skips the transform
 * write when the scale is unchanged.
 */
using UnityEngine;
using System.Collections;

public class BossItem : MonoBehaviour {

	public UILabel lb_name;
	public UILabel lb_des;
	public UITexture tex_cha;
	public UITexture tex_image;
	public UITexture tex_kuang;
	public Texture[] texture_kuang;
	public int m_id;
	public UITexture tex_suo;
	private SmallMapStruct m_mapInfo;
	/// <summary>
	/// Last scale applied. It starts equal to the scale Start sets, so a first setScl(0.8f) does
	/// nothing.
	/// </summary>
	private float m_last = 0.8f;
	
	/// <summary>
	/// Set by the first loadBossImage call so the picture is assigned only once. It is public so an
	/// owner can find cards that are still unloaded.
	/// </summary>
	public bool m_hasload = false;
	// Use this for initialization
	void Start () 
	{
		transform.localScale = new Vector3(m_last, m_last, 1);
		// MapRegion is one-based, so region 1 reads m_map[0].
		m_mapInfo = MapManage.Instance.m_map[PlayerData.Instance.MapRegion-1].m_snipJob[m_id];
		lb_name.text = m_mapInfo.getSnipName();
		lb_des.text = m_mapInfo.getSnipDes();
		// nid is the zero-based index of the progress card. With MapBlackOps 3, cards 0 and 1 are
		// earlier and show the cha overlay with frame 0. Card 2 shows no overlay with frame 1.
		// Cards 3 and up show the suo overlay with frame 1.
		int nid = PlayerData.Instance.MapBlackOps-1;
		if(m_id < nid){
			tex_cha.enabled = true;
			tex_suo.enabled = false;
			tex_kuang.mainTexture = texture_kuang[0];
		}else if(m_id > nid){
			tex_cha.enabled = false;
			tex_suo.enabled = true;
			tex_kuang.mainTexture = texture_kuang[1];
		}else {
			tex_cha.enabled = false;
			tex_suo.enabled = false;
			tex_kuang.mainTexture = texture_kuang[1];
		}
		
		
	}
	
	public void setScl(float scl){
		
		if(scl == m_last){
			return;
		}
		m_last = scl;
		transform.localScale = new Vector3(scl, scl, 1);
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		loadBossImage();
	}
	
	
	
	/// <summary>
	/// Loads the picture from disk. Cards before progress use the huijpg folder and the others use
	/// sejpg, with files named region-cardNumber; for example, region 2 card 0 gives 2-1.jpg.
	/// </summary>
	IEnumerator loadBoss(){
		int level = PlayerData.Instance.MapBlackOps-1;
		int reg = PlayerData.Instance.MapRegion;
		string url = string.Empty;
		if(m_id < level){
			url = FileManage.GetSystemPath() + "/bossImage/huijpg/" + reg + "-" + (m_id + 1) +".jpg";
		}else{
			url = FileManage.GetSystemPath() + "/bossImage/sejpg/" + reg + "-" + (m_id + 1) +".jpg";
		}
		WWW www = new WWW(url);
		yield return www;
		tex_image.mainTexture = www.texture;
	}
	
	public void loadBossImage(){
		if(m_hasload){
			return ;
		}
		m_hasload = true;
		int nid = PlayerData.Instance.MapBlackOps-1;
		int reg = PlayerData.Instance.MapRegion;
		// Uses the same earlier/later split as Start, and earlier cards take the Hui arrays. A
		// region outside 1 to 4 leaves the texture unchanged but still marks the card loaded.
		if(m_id < nid){
			switch(reg){
				case 1:
					tex_image.mainTexture = GoodsList.getInstance.m_region1BossImageHui[m_id];
				break;
				case 2:
					tex_image.mainTexture = GoodsList.getInstance.m_region2BossImageHui[m_id];
				break;
				case 3:
					tex_image.mainTexture = GoodsList.getInstance.m_region3BossImageHui[m_id];
				break;
				case 4:
					tex_image.mainTexture = GoodsList.getInstance.m_region4BossImageHui[m_id];
				break;
			}
		}else{
			switch(reg){
				case 1:
					tex_image.mainTexture = GoodsList.getInstance.m_region1BossImage[m_id];
				break;
				case 2:
					tex_image.mainTexture = GoodsList.getInstance.m_region2BossImage[m_id];
				break;
				case 3:
					tex_image.mainTexture = GoodsList.getInstance.m_region3BossImage[m_id];
				break;
				case 4:
					tex_image.mainTexture = GoodsList.getInstance.m_region4BossImage[m_id];
				break;
			}
			
		}
	}
	
	
	public void shouldLoad(){
	}
	
	public void calLoad(){
	}
}
