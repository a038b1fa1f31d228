/*
 * Shows the gift-pack icon except in region 1 before MapPrimary 6, and only while a checked lock
 * still reads 0. When PlayerData flags a pack purchase, Update clears the flag and checks the same
 * locks again to toggle the effect.
 */
using UnityEngine;

public class LibaoIco : MonoBehaviour {
	
	public GameObject m_effect;
	
	private bool m_isShow = false;

	// Use this for initialization
	void Start () {
	
		if(PlayerData.Instance.MapRegion==1&&PlayerData.Instance.MapPrimary < 6)
		{
			this.gameObject.SetActive(false);
		}
		else
		{
			// Lock ids 1, 2, 4, 5 and 6 are checked; i == 2 skips id 3.
			for(int i = 0;i < 6 ;i++)
			{
				if(i==2)
				{
					continue;
				}
				
				if(PlayerData.Instance.getLockInfo(i+1)==0)
				{
					m_isShow = true;
					break;
				}
			}
			
			this.gameObject.SetActive(m_isShow);
			
		}
	}
	
	/// <summary>
	/// Unity calls no Update on an inactive object, so an icon hidden in Start does no checks here.
	/// </summary>
	void Update()
	{
		if(PlayerData.Instance.m_isBuyLiBao)
		{
			PlayerData.Instance.m_isBuyLiBao = false;
			
			if(!m_isShow)
				return;
				
			bool isEffect = false;
			for(int i = 0;i < 6 ;i++)
			{
				if(i==2)
				{
					continue;
				}
				
				if(PlayerData.Instance.getLockInfo(i+1)==0)
				{
					isEffect = true;
					break;
				}
			}
			
			m_effect.SetActive(isEffect);
		}
	}
}
