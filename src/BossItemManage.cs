/*
 * Builds and drives a horizontal boss carousel. Update creates one card per snipe job of the
 * current region on its first frame and centres on the player's progress card two frames later.
 * After that it runs ChildrenUpdate every frame. ChildrenUpdate reacts to a change of centred card
 * by updating the page label, the task text and the start button's state. It also rescales every
 * card by its distance from the panel centre. m_gameObjs holds the cards in index order and is
 * shared by every method.
 */
using UnityEngine;

public class BossItemManage : MonoBehaviour {
    public UICenterOnChild m_centerOnChild;
    public GameObject[] m_gameObjs;
    private GameObject m_obj;
    /// <summary>
    /// Distance from the centre at which a card reaches its smallest scale. It is also the divisor
    /// in the scale ramp.
    /// </summary>
    private float offset = 537;

    public UIPanel m_panel;
    public UIScrollView m_view;
    public UILabel m_label;

    public GameObject m_item;
    public UIGrid m_grid;

    private float m_scl = 0.8f;
    private float m_bigScl = 1.0f;
    public UILabel m_taskDes;

    public UISprite m_button;
    private UISwitchInputControl m_switch;
    // Use this for initialization
    void AddItems()
    {
		m_switch = UISwitchInputControl.getInstance;
        m_switch.isShow();
		m_gameObjs = new GameObject[MapManage.Instance.m_map[PlayerData.Instance.MapRegion-1].m_snipJob.Length];
		for(int i = 0;i < m_gameObjs.Length;i++){
			GameObject obj = (GameObject)Instantiate(m_item);
			obj.name = "BossItem" + (i + 1);
			BossItem item = obj.GetComponentInChildren<BossItem>();
			item.m_id = i;
			obj.transform.parent = m_grid.transform;
			m_gameObjs[i] = obj;
			// Looks the new card up again by name to reset its local position and scale after it
			// is reparented under the grid.
			GameObject temp = GameObject.Find(obj.name);
			temp.transform.localPosition = new Vector3(0, 0, 0);
			temp.transform.localScale = new Vector3(1, 1, 1);
			m_grid.repositionNow = true;
		}
		m_label.text = "1 / " + m_gameObjs.Length;
    }

	// Update is called once per frame
	void Update () 
	{
		// Frame 0 adds the items, and frame 1 only counts up. Frame 2 centres on card
		// MapBlackOps-1 and ends the setup, so ChildrenUpdate first runs on frame 3.
		if(m_isfirst){
			if(m_nFirst == 0){
				AddItems();
			}else if(m_nFirst > 1){
				m_isfirst = false;
				m_nFirst = 0;
				m_centerOnChild.CenterOn(m_gameObjs[PlayerData.Instance.MapBlackOps-1].transform);
			}
			m_nFirst++;
		}
		else {
			ChildrenUpdate();
		}
		
	}
	
	private int m_nFirst = 0;
	private bool m_isfirst = true;
	private GameObject m_oldObj;
	private void ChildrenUpdate(){
		GameObject obj = m_centerOnChild.centeredObject;
		if(obj != m_obj){
			m_obj = obj;
			BossItem item = m_obj.GetComponentInChildren<BossItem>();
			item.shouldLoad();
			// The click sound plays only when the audioMusic preference is 0.
			if(PlayerPrefs.GetInt("audioMusic") == 0){
                m_centerOnChild.GetComponentInChildren<UIPlaySound>().Play();
			}
            m_label.text = (item.m_id + 1) + " / " + m_gameObjs.Length;
			
            // Only the card at MapBlackOps-1 gets an enabled white button. Later cards show a
            // fixed text and earlier cards show their job info, and in both cases the button is
            // disabled and tinted black.
            if (item.m_id > PlayerData.Instance.MapBlackOps-1)
            {
                m_taskDes.text = "未开启";
                m_button.gameObject.GetComponent<UIButton>().enabled = false;
                m_button.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
            }
            else if (item.m_id < PlayerData.Instance.MapBlackOps - 1)
            {
                m_taskDes.text = MapManage.Instance.m_map[PlayerData.Instance.MapRegion-1].m_snipJob[item.m_id].getInfo();
                m_button.gameObject.GetComponent<UIButton>().enabled = false;
                m_button.color = new Color(0.0f , 0.0f , 0.0f , 1.0f);
            }
            else
            {
                m_taskDes.text = MapManage.Instance.m_map[PlayerData.Instance.MapRegion-1].m_snipJob[item.m_id].getInfo();
                m_button.gameObject.GetComponent<UIButton>().enabled = true;
                m_button.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }

            if (m_oldObj != null)
            {
                m_oldObj.GetComponentInChildren<BossItem>().calLoad();
            }
            m_oldObj = m_obj;
		}
		
		float centerX = m_panel.clipOffset.x;
		for(int i = 0;i < m_gameObjs.Length;i++){
			float xpos = m_gameObjs[i].transform.localPosition.x;
			float delt = xpos - centerX;
			float scl = m_scl;
			
			// Scale ramps linearly from 1 at the centre to 0.8 at offset away, and within 30 units
			// it snaps to 1. For example, delt 268.5 gives 1 - 0.5*0.2 = 0.9, and delt -268.5
			// gives 1 + (-0.5)*0.2 = 0.9.
			if(delt <= -offset || delt >= offset){
				scl = m_scl;
			}else if(delt < -30){
				scl = m_bigScl + (delt / offset) * (m_bigScl - m_scl);
			}else if(delt > 30){
				scl = m_bigScl - (delt / offset) * (m_bigScl - m_scl);
			}else {
				scl = m_bigScl;
			}
			
			
			m_gameObjs[i].transform.GetComponentInChildren<BossItem>().setScl(scl);
		}
	}
	
	/// <summary>
	/// Assigns the picture of the first card that has not loaded yet, at most one card per call.
	/// </summary>
	public void loadOther(){
		for(int i = 0;i < m_gameObjs.Length;i++){
			BossItem item = m_gameObjs[i].GetComponentInChildren<BossItem>();
			if(!item.m_hasload){
				item.loadBossImage();
				
				break;
			}
		}
	}
	
	public void moveToChallange(){
		// Progress at or before the first card leaves the view where it is.
		if(PlayerData.Instance.MapBlackOps <= 1){
			return ;
		}
		// Drag amount is the fraction across the scroll range, with the first card at 0 and the last
		// at 1; MapBlackOps is one-based.
		m_view.SetDragAmount((PlayerData.Instance.MapBlackOps-1)/(float)(m_gameObjs.Length-1), 1, false);
		m_panel.clipOffset = m_panel.clipOffset + new Vector2(77, 0);
		
	}
	
	/// <summary>
	/// Uses the switch control cached in AddItems, so this only works after the first Update has
	/// run.
	/// </summary>
	public void toStartGame(){
		m_switch.UICallBack();
		m_switch.UIS_StartGameItem();
	}
}
