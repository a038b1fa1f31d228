/// <summary>
/// Holds one gift pack's settings: price, the money, coin, bomb and bullt amounts, duration,
/// purchase count and an optional gifted gun. Every value except m_id is stored only as
/// DESC_.EncryptStaticData output, and each getter parses it back to int through the DefaultMin
/// Tools helper; getGiveGun then turns its parsed number into a flag.
/// </summary>
public class LiBaoData {
		public  	int m_id;
		private  	string m_RMB ;
		private  	string m_money;
		private  	string m_coin;
		private  	string m_bomb;
		private  	string m_bullt;
		// 持续时间
		private  	string m_time;
		// 可购买次数
		private  	string m_target;
		// 是否赠送武器
		private  	string m_giveGun;
		// 赠送武器类型
		private  	string m_gunType;
		// 赠送武器ID
		private  	string m_gunId;
		
		public LiBaoData() {
		}
		// 礼包RMB
		public void setRMB(string rmb){
			m_RMB = DESC_.EncryptStaticData(rmb);		
		}
		// 礼包RMB
		public int getRMB(){
			// Unlike Iap.getRMB, this price is read through the DefaultMin helper.
			return  Tools.getDecryptNumIntDefaultMin(m_RMB);			
		}
		// 礼包money量
		public void setMoney(string money){
			m_money = DESC_.EncryptStaticData(money);		
		}
		
		public int getMoney(){
			return  Tools.getDecryptNumIntDefaultMin(m_money);			
		}
		
		// 礼包coin量
		public void setCoin(string coin){
			m_coin = DESC_.EncryptStaticData(coin);		
		}
		
		public int getCoin(){
			return  Tools.getDecryptNumIntDefaultMin(m_coin);			
		}
		
		// 礼包bomb量
		public void setBomb(string bomb){
			m_bomb = DESC_.EncryptStaticData(bomb);		
		}
		
		public int getBomb(){
			return  Tools.getDecryptNumIntDefaultMin(m_bomb);			
		}
		
		// 礼包Bullt量
		public void setBullt(string bullt){
			m_bullt = DESC_.EncryptStaticData(bullt);		
		}
		
		public int getBullt(){
			return  Tools.getDecryptNumIntDefaultMin(m_bullt);			
		}
		
		// 礼包持续时间
		public void setTime(string time){
		m_time = DESC_.EncryptStaticData(time);		
		}
		
		public int getTime(){
			return  Tools.getDecryptNumIntDefaultMin(m_time);			
		}
		
		// 礼包可购买次数
		public void setTarget(string target){
		m_target = DESC_.EncryptStaticData(target);		
		}
		
		public int getTarget(){
		return  Tools.getDecryptNumIntDefaultMin(m_target);			
		}		
		
		// 是否赠送武器
		public void setGiveGun(string giveGun){
			m_giveGun = DESC_.EncryptStaticData(giveGun);		
		}
		
		public bool getGiveGun(){
			// The flag is stored as an encrypted number rather than a bool, so it goes through the
			// same encrypt and parse path as every other field.
			int giveGunBool = Tools.getDecryptNumIntDefaultMin(m_giveGun);		
			// Only exactly 1 counts as true; 0, 2, -1 or any other parsed number all give false.
			if(giveGunBool == 1){
				return true;
			}
			return false;
		}
		
		// 赠送的武器类型
		public void setGunType(string gunType){
			m_gunType = DESC_.EncryptStaticData(gunType);		
		}
		
		public int getGunType(){
			return  Tools.getDecryptNumIntDefaultMin(m_gunType);			
		}
		
		// 赠送的武器ID
		public void setGunId(string gunId){
			m_gunId = DESC_.EncryptStaticData(gunId);		
		}
		
		public int getGunId(){
			return  Tools.getDecryptNumIntDefaultMin(m_gunId);			
		}
}
