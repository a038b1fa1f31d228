// *** 数据结构
public class MapStruct {
		// ***** 挂机任务 event
		public SmallMapStruct []m_mainJob;		
		private string m_mainCast;
		
		// ****** 金币任务 event
		public SmallMapStruct []m_moneyJob;
		private string m_moneyCast;
		
		// ******** 狙击任务
		public SmallMapStruct []m_snipJob;
		private string m_snipCast;
		
		// ******** dailyJob 天天过关
		public SmallMapStruct []m_dailyJob;
		private string m_dailyCast;
		
		/// <summary>
		/// No array is allocated here: the four job arrays stay null until MapManage.loadData sizes
		/// each from its section's max attribute and fills slots by 1-based id, leaving unlisted
		/// slots null.
		/// </summary>
		public MapStruct(){
		}
		
		// 挂机任务
		public void setMainCast(string data){
			m_mainCast = DESC_.EncryptStaticData(data);		
		}
		/// <summary>
		/// All four cast getters read back through the DefaultMax helper; the stored values come
		/// from the cast attribute of the mainJob, moneyJob, snipJob and dailyJob elements.
		/// </summary>
		public int getMainCast() {
			return Tools.getDecryptNumIntDefaultMax(m_mainCast);
		}
		
		// 金币任务
		public void setMoneyCast(string data){
			this.m_moneyCast = DESC_.EncryptStaticData(data);
		}
		public int getMoneyCast() {
			return Tools.getDecryptNumIntDefaultMax(m_moneyCast);
		}
		
		// 狙击任务
		public void setSnipCast(string data){
			this.m_snipCast = DESC_.EncryptStaticData(data);
		}
		
		public int getSnipCast() {
			return Tools.getDecryptNumIntDefaultMax(m_snipCast);
		}
		// 天天过关
		public void setDailyCast(string data){
			this.m_dailyCast = DESC_.EncryptStaticData(data);
		}
		
		public int getDailyCast() {
			return Tools.getDecryptNumIntDefaultMax(m_dailyCast);
		}
}
