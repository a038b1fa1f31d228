/*
 * Holds inspector-filled lookup tables that other UI scripts index into, such as textures, names,
 * descriptions, gun prefabs and boss images, and exposes them through a lazily found singleton.
 * getInstance caches the GoodsList found in the scene. If none exists, it logs an error and builds
 * a new object holding an empty component. Start keeps the first instance to start alive across
 * scene loads.
 */
using UnityEngine; 

public class GoodsList : MonoBehaviour 
{ 
	/// <summary>
	/// Static, so once the first GoodsList has started, later instances skip DontDestroyOnLoad and
	/// are not marked to survive scene loads.
	/// </summary>
	static bool m_hasLoad = false;
	public Texture[] m_goodList;
	
	public string[] m_nameList;
	
	public string[] m_goodInfoList;
	
	public string[] m_goodMessageList;
	
	public Texture[] m_mapsList;

	public Texture[] m_attrWriteList;
	
	public Texture[] m_attrList;
	
	
	public string[] m_attrNameList;
	
	public string[] m_attrInfoList;

	public string[] m_attrBossInfoList;
	
	
	public string[] m_enoughAttrList;
	
	public Texture[] m_gunType;
	
	public string[] m_gunInfo;
	
	public Texture[] m_state;
	
	public Texture[] m_energy;
	
	public Texture[] m_AllAttrList;
	public string[] m_AllAttrName;
	
	public GameObject[] m_SnipGuns;
	
	public GameObject[] m_ChongfengGuns;
	
	public GameObject[] m_ZhongjiGuns;
	
	public Texture[] m_killTaskName;
	
	public Texture[] m_gunSnipImage;
	
	public Texture[] m_gunChongFengImage;
	
	public Texture[] m_gunZhongjiImage;
	
	public Texture[] m_region1BossImage;
	
	public Texture[] m_region1BossImageHui;
	
	public Texture[] m_region2BossImage;
	
	public Texture[] m_region2BossImageHui;
	
	public Texture[] m_region3BossImage;
	
	public Texture[] m_region3BossImageHui;
	
	public Texture[] m_region4BossImage;
	
	public Texture[] m_region4BossImageHui;
	
	private static GoodsList _instance = null; 
	public static GoodsList getInstance 
	{ 
		get 
		{ 
			if(_instance == null) 
			{ 
     			// Unity's overloaded == reports a destroyed component as null, so a cached
     			// instance that was destroyed is looked up again here.
     			_instance = (GoodsList)FindObjectOfType(typeof(GoodsList)); 
     			if (_instance == null)  
     			{ 
     				Debug.LogError("There needs to be one active GoodsList script on a GameObject in your scene."); 
     				// The created component has none of the assets assigned in the scene, so its
     				// tables hold nothing to look up.
     				_instance = new GameObject("GoodsList").AddComponent(typeof(GoodsList)) as GoodsList; 
     			} 
    		}  
			return _instance; 
		} 
	} 
	// Use this for initialization
	void Start () {
		if(!m_hasLoad)
		{
			m_hasLoad = true;
			DontDestroyOnLoad(gameObject);
		}
	}
} 
