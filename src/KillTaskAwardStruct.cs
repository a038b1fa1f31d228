// *** 击杀奖励结构体
public class KillTaskAwardStruct{
		public int m_id;
		
		private string m_limitNum;
		// *** 像几个类别，有几个类别
		private string m_goodsNum;
		// *** 什么类型， 多少程度
		public KeyValueStruct []m_award = new KeyValueStruct[4];
		// **** marquess 3 左侧界面弹出消息类型
		public int m_leftType;
		
		public KillTaskAwardStruct(){
		}
		
		public void setLimitNum(string num){
			this.m_limitNum = DESC_.EncryptStaticData(num);
		}
		
		/// <summary>
		/// The limit is read back through the DefaultMax helper, while getGoodsNum uses DefaultMin;
		/// both come from the num and goodsNum attributes of an award element.
		/// </summary>
		public int getLimitNum(){
			return Tools.getDecryptNumIntDefaultMax(m_limitNum);
		}
		
		public void setGoodsNum(string num) {
			m_goodsNum = DESC_.EncryptStaticData(num);
		}
		
		public int getGoodsNum() {
			return Tools.getDecryptNumIntDefaultMin(m_goodsNum);
		}
}
