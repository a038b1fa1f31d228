/*
 * Shows a gift-pack reward that includes a gun. showGetGoods looks up pack id 1 to 5, selects its
 * gun in ShowGunControl and lists up to three non-zero rewards. It then swaps from m_falseCamera
 * to m_trueCamera. back restores the earlier camera and gun-showcase states, runs m_endCallBack,
 * hides the panel and clears PlayerData.m_updateGun.
 */
using UnityEngine;

public class HasGunGetGoodsManage : MonoBehaviour {

	public delegate void endFunction();
	public endFunction m_endCallBack;
	
	public Camera m_falseCamera;
	public Camera m_trueCamera;
	public ShowGunControl m_control;
	
	public GameObject m_parent;
	
	public GetGoodItem[] m_goodsItems;
	
	public GameObject m_gunShow;
	public UILabel m_gunName;
    public UIPlaySound m_sound;

    private bool m_oldCameraState = false;
    private bool m_oldGunShowState = false;
	
	void Start () {
		m_falseCamera.gameObject.SetActive(false);
		m_trueCamera.gameObject.SetActive(true);
		m_trueCamera.depth = 10;
	}
	
	public void back(){
        if (m_oldCameraState)
        {
            m_falseCamera.gameObject.SetActive(true);
        }
		if(m_endCallBack != null)
            m_endCallBack();
        
		m_gunShow.SetActive(m_oldGunShowState);
		m_trueCamera.gameObject.SetActive(false);
		
		m_parent.SetActive(false);
        PlayerData.Instance.m_updateGun = false;
	}
	
	public void showGetGoods(int id){
		// Pack ids are one-based, and the data list is indexed with id-1.
		if(id < 1 || id > 5){
			return ;
		}

        // Saved so back re-enables m_falseCamera only if it was active here. It is read before the
        // early return.
        m_oldCameraState = m_falseCamera.gameObject.activeSelf;

        

		LiBaoData data = LiBaoDataManage.Instance.m_liBaoData[id-1];
		for(int i = 0;i < m_goodsItems.Length;i++){
			m_goodsItems[i].gameObject.SetActive(false);
		}
		
		m_control.choseGun(data.getGunType()-1, data.getGunId()-1);
		
		
		PlayerGunStruct gun = PlayerData.Instance.getPlayerGunStruct(data.getGunType()-1, data.getGunId()-1);
		// If the player doesn't own the gun, the method returns after selecting it, with the slots
		// hidden and the cameras unchanged.
		if(gun == null){
			return ;
		}
		
		
		
		m_control.showGunUpdateSucEffect();
		
		m_gunName.text = GunDataManage.Instance.getGun(data.getGunType()-1, data.getGunId()-1).m_gunName;
		
		// Rewards fill slots in a fixed order (money, coin, bomb, bullet, time, target) and stop
		// at three. For example, a pack with coin, bullet and target shows them in slots 0 to 2.
		int slot = 0;
		if(data.getMoney() > 0 && slot < 3){
			m_goodsItems[slot].gameObject.SetActive(true);
			m_goodsItems[slot].setGoods("X" + data.getMoney(), GoodsList.getInstance.m_goodList[6]);
			slot++;
		}
		if(data.getCoin() > 0 && slot < 3){
			m_goodsItems[slot].gameObject.SetActive(true);
			m_goodsItems[slot].setGoods("X" + data.getCoin(), GoodsList.getInstance.m_goodList[5]);
			slot++;
		}
		if(data.getBomb() > 0 && slot < 3){
			m_goodsItems[slot].gameObject.SetActive(true);
			m_goodsItems[slot].setGoods("X" + data.getBomb(), GoodsList.getInstance.m_goodList[0]);
			slot++;
		}
		if(data.getBullt() > 0 && slot < 3){
			m_goodsItems[slot].gameObject.SetActive(true);
			m_goodsItems[slot].setGoods("X" + data.getBullt(), GoodsList.getInstance.m_goodList[1]);
			slot++;
		}
		if(data.getTime() > 0 && slot < 3){
			m_goodsItems[slot].gameObject.SetActive(true);
			m_goodsItems[slot].setGoods("X" + data.getTime(), GoodsList.getInstance.m_goodList[2]);
			slot++;
		}
		if(data.getTarget() > 0 && slot < 3){
			m_goodsItems[slot].gameObject.SetActive(true);
			m_goodsItems[slot].setGoods("X" + data.getTarget(), GoodsList.getInstance.m_goodList[3]);
			slot++;
		}


        if (PlayerPrefs.GetInt("audioMusic") == 0)
        {
            m_sound.Play();
        }

        m_oldGunShowState = m_gunShow.activeSelf;

		m_gunShow.SetActive(true);
		m_falseCamera.gameObject.SetActive(false);
		m_trueCamera.gameObject.SetActive(true);
		// Depth 10 draws the showcase camera over cameras with lower depth.
		m_trueCamera.depth = 10;
	}
	
	
}
