/*
 * Holds one weapon's stats for a Unity scene object and fills them in Init from one of three
 * sources chosen by the current game mode: the daily-map gun, the kill-map task gun, or the
 * player's main or second gun. Init turns percentage accuracy into a small positive spread value
 * and turns scope magnification into a camera field of view by piecewise interpolation over a
 * fixed table. Reading damage goes through a property that, for Gun_Type_3, scales the stored
 * value by the gun id Init records, so Init should run before damage is read.
 */
using UnityEngine;

public class GunBasic : MonoBehaviour {
	public Vector3	m_GunInfo_Position;				//枪的偏移值
	public Vector3	m_GunInfo_EulerAngles;			//枪的偏向值
	public Transform	m_GunInfo_EndPosition;			//瞄准的中心点
	public Transform	m_GunInfo_StartPosition;		//开枪的起始位置
	public enGunInfoType m_GunInfo_Type;				//枪的类型	
	/// <summary>
	/// Backing value for m_GunInfo_Damage; the getter may scale it, so reading the property can
	/// return less than what was written.
	/// </summary>
	private float		_GunInfo_Damage;				//枪的基本伤害
	public float		m_GunInfo_Accuracy;				//枪的精准度，越精准值越小
	public float		m_GunInfo_StartZoom = 2.0f;		//枪初始的瞄准镜倍率，默认是2倍
	public float		m_GunInfo_MaxZoom;				//瞄准镜最大倍率
	public float		m_GunInfo_MinZoomCamera = 40.0f;	//相机镜头最拉近的视野距离
	public float		m_GunInfo_MaxZoomCamera;			//镜头拉近的最大视野距离
	public int		m_GunInfo_ClipSize;						//未换弹夹之前具体弹药数量
	public int			m_GunInfo_NowClipSize;					//目前弹匣里的子弹数目
	public float		m_GunInfo_ThermalTime;				//热能蓄积，值越大，表示枪越不容易热，能储存大量子弹
	public float		m_GunInfo_ShootTime;					//每次发射子弹的间隔时间
	public float		m_GunInfo_MagazinesTime;			//重新装弹需要的时间
	public float		m_GunInfo_FireRadius;				//沿着一个方向开火更加准确
	public Texture		m_GunInfo_Texture;
	public bool                  m_GunInfo_isCanChange;                   //武器是否可以切换

	/// <summary>
	/// Gun id copied from the source record in Init; for Gun_Type_3 the damage getter picks its
	/// multiplier from it.
	/// </summary>
	private int			m_GunInfo_Id;


	//枪基础伤害
	public float m_GunInfo_Damage
	{
		// Only Gun_Type_3 is scaled below; every other type, including Gun_Type_2 at any shot
		// interval, gets the stored damage.
		get
		{ 
			if( m_GunInfo_Type == enGunInfoType.Gun_Type_2 &&  m_GunInfo_ShootTime > 1.0f )
			{
				return _GunInfo_Damage;
			}
			
			if (m_GunInfo_Type == enGunInfoType.Gun_Type_3)
			{
				float damage = 0;
				// Example: id 3 with stored damage 100 yields 70; ids 3 and 4 share the 0.7
				// multiplier, and any id outside 1 to 5, including the default 0 before Init,
				// yields 10 and logs an error.
				switch ( m_GunInfo_Id )
				{
				case 1:
					damage = _GunInfo_Damage * 0.4f;
					break;
				case 2:
					damage = _GunInfo_Damage * 0.6f;
					break;
				case 3:
					damage = _GunInfo_Damage * 0.7f;
					break;
				case 4:
					damage = _GunInfo_Damage * 0.7f;
					break;
				case 5:
					damage = _GunInfo_Damage * 0.75f;
					break;
				default:
					damage = _GunInfo_Damage * 0.1f;	
					Debug.Log ("m_GunInfo_Damage damage Error!");
					break;		
				}
				return damage;
			}
			 
			return _GunInfo_Damage;
		}
		set
		{
			_GunInfo_Damage = value;
		}

	}

	private Vector3 m_Gun_Vector3_EndPosition;
	/// <summary>
	/// Camera field-of-view values at scope magnifications 0, 2, 5, 10, 20, 40 and 50; Init
	/// interpolates between neighbouring entries, so a higher magnification gives a narrower view.
	/// </summary>
	private float[] m_GunInfoZoom = {70.0f, 40.0f, 17.0f, 8.2f, 4.3f, 2.1f, 1.5f };


	
	public void Init(int nGunId)
	{
		// Picks one of three stat sources by game mode; in every branch, if the source record is
		// null, all fields keep their current values.
		if (PlayerData.Instance.getStartGameType() == MapType.DailyMap)
		{
			GunStruct tSturct = PlayerData.Instance.getDailyGun();
			if (tSturct != null)
			{
				m_GunInfo_Damage	=	tSturct.getMaxDamage();
				// An accuracy percentage becomes a spread factor: 80 gives 0.2, while 100 or more
				// would give zero or less, so it is held at 0.0001 to stay positive.
				m_GunInfo_Accuracy	=	1.0f - PlayerData.Instance.getDailyGunMaxAcc() * 0.01f;
				if (m_GunInfo_Accuracy <= 0)
				{
					m_GunInfo_Accuracy = 0.0001f;
				}	
				
				m_GunInfo_MaxZoom	=	PlayerData.Instance.getDailyGunMaxZoom();
				if (m_GunInfo_MaxZoom >= 0.0f && m_GunInfo_MaxZoom < 2.0f)
				{
					// Each band maps magnification linearly between two neighbouring table
					// entries; e.g. zoom 4 falls in the 2 to 5 band, t = (4-2)*0.33333 ≈ 0.667,
					// giving 40 + (17-40)*0.667 ≈ 24.7. A zoom below 0 or at 50 and above matches
					// no band and leaves MaxZoomCamera unchanged.
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[0], m_GunInfoZoom[1], m_GunInfo_MaxZoom * 0.5f);
				}
				else if (m_GunInfo_MaxZoom >= 2.0f && m_GunInfo_MaxZoom < 5.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[1], m_GunInfoZoom[2], (m_GunInfo_MaxZoom - 2.0f) * 0.33333f);
				}
				else if (m_GunInfo_MaxZoom >= 5.0f && m_GunInfo_MaxZoom < 10.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[2], m_GunInfoZoom[3], (m_GunInfo_MaxZoom - 5.0f) * 0.2f);
				}
				else if (m_GunInfo_MaxZoom >= 10.0f && m_GunInfo_MaxZoom < 20.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[3], m_GunInfoZoom[4], (m_GunInfo_MaxZoom - 10.0f) * 0.1f);
				}
				else if (m_GunInfo_MaxZoom >= 20.0f && m_GunInfo_MaxZoom < 40.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[4], m_GunInfoZoom[5], (m_GunInfo_MaxZoom - 20.0f) * 0.05f);
				}
				else if (m_GunInfo_MaxZoom >= 40.0f && m_GunInfo_MaxZoom < 50.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[5], m_GunInfoZoom[6], (m_GunInfo_MaxZoom - 40.0f) * 0.1f);
				}
				
				m_GunInfo_ClipSize	=	PlayerData.Instance.getDailyGunMaxClip();
				// The magazine starts full.
				m_GunInfo_NowClipSize = m_GunInfo_ClipSize;
				m_GunInfo_ThermalTime	=	PlayerData.Instance.getDailyGunMaxTheram();
				m_GunInfo_ShootTime		=	tSturct.getFireRate();
				m_GunInfo_MagazinesTime	=	tSturct.getReload();
				m_GunInfo_FireRadius		=	tSturct.getFireRadius();
				
				m_GunInfo_Id				=	tSturct.m_gunId;
			}
		}
		else if (PlayerData.Instance.getStartGameType() == MapType.KillMap
                                   && PlayerData.Instance.getGuideByIndex(12) == 0)
		{
			// Reached only on the kill map while guide entry 12 reads 0; otherwise the player's
			// own guns are used.
			GunStruct tSturct = PlayerData.Instance.getTechKillTaskGun();
			if (tSturct != null)
			{
				m_GunInfo_Damage	=	tSturct.getDamage();
				// Same conversions and band table as the daily branch, but every stat comes from
				// the gun record itself rather than from PlayerData's daily maxima.
				m_GunInfo_Accuracy	=	1.0f - tSturct.getAccuracy() * 0.01f;
				if (m_GunInfo_Accuracy <= 0)
				{
					m_GunInfo_Accuracy = 0.0001f;
				}	
				m_GunInfo_MaxZoom	=	tSturct.getZoom();
				if (m_GunInfo_MaxZoom >= 0.0f && m_GunInfo_MaxZoom < 2.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[0], m_GunInfoZoom[1], m_GunInfo_MaxZoom * 0.5f);
				}
				else if (m_GunInfo_MaxZoom >= 2.0f && m_GunInfo_MaxZoom < 5.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[1], m_GunInfoZoom[2], (m_GunInfo_MaxZoom - 2.0f) * 0.33333f);
				}
				else if (m_GunInfo_MaxZoom >= 5.0f && m_GunInfo_MaxZoom < 10.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[2], m_GunInfoZoom[3], (m_GunInfo_MaxZoom - 5.0f) * 0.2f);
				}
				else if (m_GunInfo_MaxZoom >= 10.0f && m_GunInfo_MaxZoom < 20.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[3], m_GunInfoZoom[4], (m_GunInfo_MaxZoom - 10.0f) * 0.1f);
				}
				else if (m_GunInfo_MaxZoom >= 20.0f && m_GunInfo_MaxZoom < 40.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[4], m_GunInfoZoom[5], (m_GunInfo_MaxZoom - 20.0f) * 0.05f);
				}
				else if (m_GunInfo_MaxZoom >= 40.0f && m_GunInfo_MaxZoom < 50.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[5], m_GunInfoZoom[6], (m_GunInfo_MaxZoom - 40.0f) * 0.1f);
				}
				
				m_GunInfo_ClipSize	=	(int)tSturct.getClip();
				m_GunInfo_NowClipSize = m_GunInfo_ClipSize;
				m_GunInfo_ThermalTime	=	tSturct.getThermal();
				m_GunInfo_ShootTime		=	tSturct.getFireRate();
				m_GunInfo_MagazinesTime	=	tSturct.getReload();
				m_GunInfo_FireRadius		=	tSturct.getFireRadius();
				
				m_GunInfo_Id				=	tSturct.m_gunId;
			}
		}
		else
		{
			PlayerGunStruct gunStruct = null;
			// nGunId 1 selects the main gun and 2 the other gun; any other value leaves gunStruct
			// null, so the stats stay as they were, though the switch flag below is still
			// evaluated.
			if( nGunId == 1 )
				gunStruct = PlayerData.Instance.getMainGun();
			else if( nGunId == 2 )
				gunStruct = PlayerData.Instance.getOhterGun();
			if (gunStruct != null)
			{
				m_GunInfo_Damage	=	gunStruct.Damage;
				m_GunInfo_Accuracy	=	1.0f - gunStruct.Accuracy * 0.01f;
				if (m_GunInfo_Accuracy <= 0)
				{
					m_GunInfo_Accuracy = 0.0001f;
				}	
				m_GunInfo_MaxZoom	=	gunStruct.Zoom;
				if (m_GunInfo_MaxZoom >= 0.0f && m_GunInfo_MaxZoom < 2.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[0], m_GunInfoZoom[1], m_GunInfo_MaxZoom * 0.5f);
				}
				else if (m_GunInfo_MaxZoom >= 2.0f && m_GunInfo_MaxZoom < 5.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[1], m_GunInfoZoom[2], (m_GunInfo_MaxZoom - 2.0f) * 0.33333f);
				}
				else if (m_GunInfo_MaxZoom >= 5.0f && m_GunInfo_MaxZoom < 10.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[2], m_GunInfoZoom[3], (m_GunInfo_MaxZoom - 5.0f) * 0.2f);
				}
				else if (m_GunInfo_MaxZoom >= 10.0f && m_GunInfo_MaxZoom < 20.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[3], m_GunInfoZoom[4], (m_GunInfo_MaxZoom - 10.0f) * 0.1f);
				}
				else if (m_GunInfo_MaxZoom >= 20.0f && m_GunInfo_MaxZoom < 40.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[4], m_GunInfoZoom[5], (m_GunInfo_MaxZoom - 20.0f) * 0.05f);
				}
				else if (m_GunInfo_MaxZoom >= 40.0f && m_GunInfo_MaxZoom < 50.0f)
				{
					m_GunInfo_MaxZoomCamera = Mathf.Lerp(m_GunInfoZoom[5], m_GunInfoZoom[6], (m_GunInfo_MaxZoom - 40.0f) * 0.1f);
				}
				
				m_GunInfo_ClipSize	=	(int)gunStruct.Clip;
				m_GunInfo_NowClipSize = m_GunInfo_ClipSize;
				m_GunInfo_ThermalTime	=	gunStruct.Thermal;
				// Fire rate, reload and fire radius come from the shared gun table indexed by
				// GunType and GunId minus one, so both must be at least 1 and within the table's
				// bounds.
				m_GunInfo_ShootTime		=	TSingleton<GunDataManage>.Instance.m_guns[gunStruct.GunType -1][gunStruct.GunId -1].getFireRate();
				m_GunInfo_MagazinesTime	=	TSingleton<GunDataManage>.Instance.m_guns[gunStruct.GunType -1][gunStruct.GunId -1].getReload();
				m_GunInfo_FireRadius		=	TSingleton<GunDataManage>.Instance.m_guns[gunStruct.GunType -1][gunStruct.GunId -1].getFireRadius();
				
				m_GunInfo_Id				=	gunStruct.GunId;

			}	
			// Switching is enabled whenever a second gun exists, regardless of nGunId; nothing
			// here sets the flag back to false, and the daily and kill-map branches never touch
			// it.
			PlayerGunStruct OhterGunStruct = PlayerData.Instance.getOhterGun();
			
			if( OhterGunStruct != null )
			{
				m_GunInfo_isCanChange = true;
			}
		}

	}
}
