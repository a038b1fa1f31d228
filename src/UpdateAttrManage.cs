/*
 * Shows a gun's damage, accuracy, zoom, clip and thermal values, plus the bonus the next upgrade
 * of one attribute would add. changeInfo reads the player's gun, fills all five values, lights up
 * the stats the chosen attribute raises, and passes cost or countdown data to ShowUpdateControl.
 * Update then polls the same gun every frame and rewrites a value only when it differs from the
 * cached v_ fields. init puts every row back in its dim, no-bonus state.
 */
using UnityEngine;


public class UpdateAttrManage : MonoBehaviour {
	public UITexture m_damageTex;

	public UILabel m_damageValue;

	public UILabel m_damageAdd;

	public UILabel m_damageName;
	
	public Texture[] m_damageUI;

	public UITexture m_accuracyTex;
	
	public UILabel m_accuracyValue;
	
	public UILabel m_accuracyAdd;

	public UILabel m_accuracyName;
	
	public Texture[] m_accuracyUI;
	
	public UITexture m_zoomTex;
	
	public UILabel m_zoomValue;
	
	public UILabel m_zoomAdd;

	public UILabel m_zoomName;
	
	public Texture[] m_zoomUI;

	public UITexture m_clipTex;
	
	public UILabel m_clipValue;
	
	public UILabel m_clipAdd;

	public UILabel m_clipName;
	
	public Texture[] m_clipUI;

	//发热

	public UITexture m_thermalTex;
		
	public UILabel m_thermalValue;
		
	public UILabel m_thermalAdd;

	public UILabel m_thermalName;
		
	public Texture[] m_thermalUI;
	
	public ShowUpdateControl m_updateControl;

	/// <summary>
	/// Examples: damage 87.5 shows "87.5", accuracy 87.5 shows "87.5 %", zoom 4 shows "x 4" and
	/// thermal 12 shows "12 sec".
	/// </summary>
	string m_formt_damage = "{0:F1}";
	string m_formt_acc = "{0:F1} %";
	string m_formt_zoom = "x {0:#0}";
	string m_formt_clip = "{0:#0}";

	//发热格式化

	string m_formt_ther = "{0:#0} sec";

	/// <summary>
	/// The bonus formats add a plus sign, so accuracy 1.2 gives "+1.2%" and clip 5 gives "+5".
	/// </summary>
	string m_formt_damage_add = "+{0:F1}";
	string m_formt_acc_add = "+{0:F1}%";
	string m_formt_zoom_add = "+{0:#0}";
	string m_formt_clip_add = "+{0:#0}";

	//发热附加值格式化

	string m_formt_ther_add = "+{0:#0}";
	
	/// <summary>
	/// The gun chosen by the last successful changeInfo; both stay 0 until then, so Update polls
	/// type 0, id 0.
	/// </summary>
	int v_type;
	int v_id;
	
	/// <summary>
	/// Values last written to the labels; Update compares against them so it does not reformat the
	/// text every frame.
	/// </summary>
	float v_dam;
	float v_acc;
	float v_zoom;
	float v_clip;

	//发热数值

	float v_ther;

	void Start () {
	
	}

	/// <summary>
	/// Hides every bonus label, sets each name to the dim colour (208, 236, 228 out of 255) and
	/// sets each icon to index 0 of its texture array.
	/// </summary>
	public void init() {
		m_damageAdd.enabled = false;
		m_accuracyAdd.enabled = false;
		m_zoomAdd.enabled = false;
		m_clipAdd.enabled = false;

		//发热初始化
		
		m_thermalAdd.enabled = false;
		
		m_damageName.color = new Color(208/255.0f, 236/255.0f, 228/255.0f);
		m_damageTex.mainTexture = m_damageUI[0];

		m_accuracyName.color = new Color(208/255.0f, 236/255.0f, 228/255.0f);
		m_accuracyTex.mainTexture = m_accuracyUI[0];

		m_zoomName.color = new Color(208/255.0f, 236/255.0f, 228/255.0f);
		m_zoomTex.mainTexture = m_zoomUI[0];

		m_clipName.color = new Color(208/255.0f, 236/255.0f, 228/255.0f);
		m_clipTex.mainTexture = m_clipUI[0];

		//发热初始化
		
		m_thermalName.color = new Color(208/255.0f, 236/255.0f, 228/255.0f);
		m_thermalTex.mainTexture = m_thermalUI[0];
	}

	void Update() {
		PlayerGunStruct gun = PlayerData.Instance.getPlayerGunStruct(v_type, v_id);

		if (v_dam != gun.Damage) {
			m_damageValue.text = string.Format(m_formt_damage, gun.Damage);
			v_dam = gun.Damage;
		}

		if (v_acc != gun.Accuracy) {
			m_accuracyValue.text = string.Format(m_formt_acc, gun.Accuracy);
			v_acc = gun.Accuracy;
		}

		if (v_zoom != gun.Zoom) {
			m_zoomValue.text = string.Format(m_formt_zoom, gun.Zoom);
			v_zoom = gun.Zoom;
		}

		if (v_clip != gun.Clip) {
			m_clipValue.text = string.Format(m_formt_clip, gun.Clip);
			v_clip = gun.Clip;
		}

		// A thermal value of 0, shown as N/A by changeInfo, keeps that text, because v_ther
		// already matches until the value changes.
		if (v_ther != gun.Thermal) {
			m_thermalValue.text = string.Format(m_formt_ther, gun.Thermal);
			v_ther = gun.Thermal;
		}
	}

	/// <summary>
	/// Returns with nothing changed when the player has no such gun. If attrId is outside 0 to
	/// Number-1, or the gun data is missing, only the five values are refreshed.
	/// </summary>
	public void changeInfo( int gunType, int gunId, int attrId ) {
		PlayerGunStruct gun = PlayerData.Instance.getPlayerGunStruct(gunType, gunId);
		if (gun == null)
			return;
		v_id = gunId;
		v_type = gunType;
		

		m_damageValue.text = string.Format(m_formt_damage, gun.Damage);
		v_dam = gun.Damage;
		m_accuracyValue.text = string.Format(m_formt_acc, gun.Accuracy);
		v_acc = gun.Accuracy;
		m_zoomValue.text = string.Format(m_formt_zoom, gun.Zoom);
		v_zoom = gun.Zoom;
		m_clipValue.text = string.Format(m_formt_clip, gun.Clip);
		v_clip = gun.Clip;

		if (gun.Thermal == 0) {
			m_thermalValue.text = "N/A";
		}
		else {
			m_thermalValue.text = string.Format(m_formt_ther, gun.Thermal);
		}
		
		v_ther = gun.Thermal;

		if (attrId < 0 || attrId >= (int)EnumUpdateAttribute.Number) {
			return;
		}
		GunStruct gunStruct = TSingleton<GunDataManage>.Instance.getGun(gunType, gunId);
		if (gunStruct == null)
			return;
		//执行加值操作
		int level = 0; 
		// The level whose data is used is the attribute's level, one lower while its upgrade timer
		// runs, so a running upgrade shows the data of the level in progress.
		level = gun.getAttrButeLevel((EnumUpdateAttribute)attrId);

		if (gun.getAttrButeTime((EnumUpdateAttribute)attrId) > 0) {
			level--;
		}


		// A level out of range turns off the upgrade via disabledUpdate, resets the rows and
		// lights only the stats this attribute affects: Barrel and Muzzle light damage and
		// accuracy, Ammo lights damage, Stock accuracy, Sights zoom, Clip clip and Thermal
		// thermal.
		if (level < 0 || level >= GunDataManage.GunMaxLevel) {//满级了
			m_updateControl.disabledUpdate();
			init();
			switch (attrId) {
			case (int)EnumUpdateAttribute.Barrel:
			case (int)EnumUpdateAttribute.Muzzle:
				m_damageName.color = new Color(1, 1, 1);
				m_damageTex.mainTexture = m_damageUI[1];
				m_accuracyName.color = new Color(1, 1, 1);
				m_accuracyTex.mainTexture = m_accuracyUI[1];
				break;
			case (int)EnumUpdateAttribute.Ammo:
				m_damageName.color = new Color(1, 1, 1);
				m_damageTex.mainTexture = m_damageUI[1];
				break;
			case (int)EnumUpdateAttribute.Stock:
				m_accuracyName.color = new Color(1, 1, 1);
				m_accuracyTex.mainTexture = m_accuracyUI[1];
				break;
			case (int)EnumUpdateAttribute.Sights:
				m_zoomName.color = new Color(1, 1, 1);
				m_zoomTex.mainTexture = m_zoomUI[1];
				break;
			case (int)EnumUpdateAttribute.Clip:
				m_clipName.color = new Color(1, 1, 1);
				m_clipTex.mainTexture = m_clipUI[1];
				break;
			case (int)EnumUpdateAttribute.Thermal:
				m_thermalName.color = new Color(1, 1, 1);
				m_thermalTex.mainTexture = m_thermalUI[1];
				break;
			}
			if (level == GunDataManage.GunMaxLevel && gun.getAttrButeTime((EnumUpdateAttribute)attrId) > 0) {
				GunAttributeManage attr = gunStruct.m_gunAttribute[attrId, level];
				m_updateControl.showCDTime( attr.UpdateType,attrId, gun, attr.getCdTime(),0,0);
			}
			return;
		} else {//没满级
			// Each stat with a positive bonus in this level's data gets its +value label, icon
			// index 1 and a white name; any other stat goes back to the dim state. For example,
			// getDamage 2.5 shows "+2.5".
			GunAttributeManage attr = gunStruct.m_gunAttribute[attrId, level];
			if (attr.getDamage() > 0) {
				m_damageAdd.enabled = true;
				m_damageTex.mainTexture = m_damageUI[1];
				m_damageAdd.text = string.Format(m_formt_damage_add, attr.getDamage());
				m_damageName.color = new Color(1, 1, 1);
			} else {
				m_damageAdd.enabled = false;

				m_damageTex.mainTexture = m_damageUI[0];

				m_damageName.color = new Color(208/255.0f, 236/255.0f, 228/255.0f);
			}
			if (attr.getAccuracy() > 0) {
				m_accuracyAdd.enabled = true;
				m_accuracyTex.mainTexture = m_accuracyUI[1];
				m_accuracyAdd.text = string.Format(m_formt_acc_add, attr.getAccuracy());
				m_accuracyName.color = new Color(1, 1, 1);
			} else {
				m_accuracyAdd.enabled = false;
				m_accuracyTex.mainTexture = m_accuracyUI[0];
				m_accuracyName.color = new Color(208/255.0f, 236/255.0f, 228/255.0f);
			}
			if (attr.getZoom() > 0) {
				m_zoomAdd.enabled = true;
				m_zoomTex.mainTexture = m_zoomUI[1];
				m_zoomAdd.text = string.Format(m_formt_zoom_add, attr.getZoom());
				m_zoomName.color = new Color(1, 1, 1);
			} else {
				m_zoomTex.mainTexture = m_zoomUI[0];

				m_zoomAdd.enabled = false;
				m_zoomName.color = new Color(208/255.0f, 236/255.0f, 228/255.0f);
			}
			if (attr.getClip() > 0) {
				m_clipAdd.enabled = true;
				m_clipTex.mainTexture = m_clipUI[1];
				m_clipAdd.text = string.Format(m_formt_clip_add, attr.getClip());
				m_clipName.color = new Color(1, 1, 1);
			} else {
				m_clipTex.mainTexture = m_clipUI[0];
				m_clipAdd.enabled = false;
				m_clipName.color = new Color(208/255.0f, 236/255.0f, 228/255.0f);
			}

			if (attr.getThermal() > 0) {
				m_thermalAdd.enabled = true;
				m_thermalTex.mainTexture = m_thermalUI[1];
				m_thermalAdd.text = string.Format(m_formt_ther_add, attr.getThermal());
				m_thermalName.color = new Color(1, 1, 1);
			} else {
				m_thermalTex.mainTexture = m_thermalUI[0];
				m_thermalAdd.enabled = false;
				m_thermalName.color = new Color(208/255.0f, 236/255.0f, 228/255.0f);
			}

			// While the timer runs, this sends the current level's CD time together with the next
			// level's CD time and cost, or zeros when level+1 reaches GunMaxLevel. Otherwise it
			// sends the cost and time of this level's upgrade.
			if (gun.getAttrButeTime((EnumUpdateAttribute)attrId) > 0) {
				GunAttributeManage attrL = gunStruct.m_gunAttribute[attrId, level];
				GunAttributeManage attrN = level + 1 < GunDataManage.GunMaxLevel ? gunStruct.m_gunAttribute[attrId, level + 1] : null;
				m_updateControl.showCDTime( attrL.UpdateType,attrId, gun, attrL.getCdTime(),attrN != null ? attrN.getCdTime() : 0,attrN != null ? attrN.getNeedMoney() : 0);
			} else {
				m_updateControl.showUpdate( attr.UpdateType,attr.getNeedMoney(),attr.getCdTime());
			}
		}
	}
}
