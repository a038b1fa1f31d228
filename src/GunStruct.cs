/*
 * Holds one gun's configuration values, each passed in as a string, run through
 * DESC_.EncryptStaticData and kept only in that encrypted form, so no plain value sits in a
 * private field. Each getter turns the stored text back into an int or float through a Tools
 * helper and reads whatever its setter last stored, so setters must run before reads. Besides
 * these pairs, the class exposes a plain name, type and id, and a two-dimensional grid of
 * GunAttributeManage slots that is allocated but left empty here.
 */
#region GunStruct get and set
public class GunStruct{
		private  string m_needMoney;
		private  string m_needCoin;
		private  string m_damage;
		private  string m_accuracy;
		private  string m_zoom;
		private  string m_clip;
		private  string m_thermal;
		private  string m_maxDamage;
		private  string m_reload;
		private  string m_fireRate;
		private  string m_mapUse;
		private  string m_oldCoin;
		private  string m_coinSale;
		// ******* add bomb raduis 
		private string m_fireRadius;

		/// <summary>
		/// The first dimension follows EnumUpdateAttribute.Number, the second GunDataManage.GunMaxLevel. Only
		/// the array is allocated here, so every element starts as null.
		/// </summary>
		public GunAttributeManage[,] m_gunAttribute = new GunAttributeManage[(int)EnumUpdateAttribute.Number,GunDataManage.GunMaxLevel];

		/// <summary>
		/// Unlike the encrypted fields above, name, type and id are public and are stored as given,
		/// with no encryption step.
		/// </summary>
		public string m_gunName; 
		public int m_gunType;
		public int m_gunId;
		
		public GunStruct() {
		}
		
		public void setNeedMoney(string money){
			m_needMoney = DESC_.EncryptStaticData(money);		
		}
		/// <summary>
		/// needMoney, needCoin, reload and oldCoin are read through the DefaultMax variants of the
		/// Tools helpers, while every other numeric getter in this class uses the DefaultMin
		/// variant, so match that pairing when adding a field of either kind.
		/// </summary>
		public int getNeedMoney() {
			return Tools.getDecryptNumIntDefaultMax(m_needMoney);			
		}

		public void setNeedCoin(string coin){
			m_needCoin = DESC_.EncryptStaticData(coin);		
		}
		public int getNeedCoin() {
			return Tools.getDecryptNumIntDefaultMax(m_needCoin);			
		}

		public float getDamage(){
		return Tools.getDecryptNumfloatDefaultMin(m_damage);
		}
		
		public void setDamage(string damage) {
			m_damage = DESC_.EncryptStaticData(damage);
		}
		
		public float getAccuracy(){
			return Tools.getDecryptNumfloatDefaultMin(m_accuracy);			
		}
		
		public void setAccuracy(string accuracy) {
			m_accuracy = DESC_.EncryptStaticData(accuracy);
		}

		public float getZoom(){
			return Tools.getDecryptNumfloatDefaultMin(m_zoom);		
		}
		
		public void setZoom(string zoom) {
			m_zoom= DESC_.EncryptStaticData(zoom);
		}
		
		/// <summary>
		/// Clip is returned as a float through the same helper as damage, so callers that need a
		/// whole count must convert it themselves.
		/// </summary>
		public float getClip(){
		return Tools.getDecryptNumfloatDefaultMin(m_clip);			
		}
		
		public void setClip(string clip) {
			m_clip = DESC_.EncryptStaticData(clip);
		}
		
		public float getThermal(){
		return Tools.getDecryptNumfloatDefaultMin(m_thermal);			
		}

		public void setThermal(string thermal) {
			m_thermal = DESC_.EncryptStaticData(thermal);
		}

		public float getMaxDamage(){
			return Tools.getDecryptNumfloatDefaultMin(m_maxDamage);		
		}

		public void setMaxDamage(string maxDamage) {
			m_maxDamage = DESC_.EncryptStaticData(maxDamage);
		}
		
		/// <summary>
		/// Reload is the only float read through getDecryptNumfloatDefaultMax; every other float
		/// getter here uses the Min variant.
		/// </summary>
		public float getReload(){
			return Tools.getDecryptNumfloatDefaultMax(m_reload);		
		}

		public void setReload(string reload) {
			m_reload = DESC_.EncryptStaticData(reload);
		}

		public float getFireRate(){
			return Tools.getDecryptNumfloatDefaultMin(m_fireRate);		
		}

		public void setFireRate(string fireRate) {
			m_fireRate = DESC_.EncryptStaticData(fireRate);
		}
		
		public int getMapUse(){
			return Tools.getDecryptNumIntDefaultMin(m_mapUse);			
		}
		
		public void setMapUse(string mapUse) {
			m_mapUse = DESC_.EncryptStaticData(mapUse);
		}
		
		public int getOldCoin(){
			return Tools.getDecryptNumIntDefaultMax(m_oldCoin);			
		}
		
		public void setOldCoin(string oldCoin) {
			m_oldCoin = DESC_.EncryptStaticData(oldCoin);
		}

		
		public float getCoinSale(){
			return Tools.getDecryptNumfloatDefaultMin(m_coinSale);		
		}
		
		public void setCoinSale(string coinSale) {
			m_coinSale = DESC_.EncryptStaticData(coinSale);
		}

		public float getFireRadius() {
			return Tools.getDecryptNumfloatDefaultMin(m_fireRadius);
		}
		public void setFireRadius(string fireRadius) {
			m_fireRadius = DESC_.EncryptStaticData(fireRadius);
		}
}
#endregion
