/*
 * Polls PlayerData each frame for a finished prop purchase and plays the matching refill effect,
 * but only in the shoot or aim scene.
 */
using UnityEngine;

public class PropAddEffectManage : MonoBehaviour {

	public PropAddEffect[] m_propEffect;   //增加道具特效
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		showEffect ();		
	}

	public void showEffect()
	{
		if(PlayerData.Instance.m_isBuyPropSuccess)
		{
			if(PlayerData.Instance.m_playerInScene == GameScene.GameShootScene || PlayerData.Instance.m_playerInScene == GameScene.GameAimScene)
			{
				// The flag is cleared only in these scenes, so a purchase made elsewhere stays
				// pending and plays once one of them is entered.
				PlayerData.Instance.m_isBuyPropSuccess = false;
				//播放特效
				switch (PlayerData.Instance.m_isBuyPropId) 
				{
					// Ids 1 to 4 use effect and goods index id-1; any other id plays nothing.
					case 1:
						m_propEffect[0].showAnima(TSingleton<GoodsManage>.Instance.m_goods[0].getItem1Num());
						break;
					case 2:
						m_propEffect[1].showAnima(TSingleton<GoodsManage>.Instance.m_goods[1].getItem1Num());
						break;
					case 3:
						m_propEffect[2].showAnima(TSingleton<GoodsManage>.Instance.m_goods[2].getItem1Num());
						break;
					case 4:
						m_propEffect[3].showAnima(TSingleton<GoodsManage>.Instance.m_goods[3].getItem1Num());
						break;
					case 5:
						// Id 5 plays one effect for each entry of the first goods' list, where map
						// type t picks m_propEffect[t-1], so type 3 uses index 2.
						for(int i = 0; i < TSingleton<GoodsManage>.Instance.m_goods [0].m_goodsList.Length; i++)
						{
							KeyValueStruct keyValue = TSingleton<GoodsManage>.Instance.m_goods[0].m_goodsList[i];
							m_propEffect[keyValue.getMapType() - 1].showAnima (keyValue.getMapValue ());
						}
						break;
				}
			}
		}
	}
}
