/// <summary>
/// Pairs an encrypted type with an encrypted amount, both set as strings and read back as int
/// through the DefaultMin helper; KillTaskAwardManage fills one per reward good.
/// </summary>
public class KeyValueStruct{
		private string m_mapType;
		private string m_mapValue;

		public  KeyValueStruct(){
		}

		public void setMapType(string type) {
			m_mapType = DESC_.EncryptStaticData(type);
		}
		
		public int getMapType() {
			return Tools.getDecryptNumIntDefaultMin(m_mapType);
		}

		public void setMapValue(string value){
			m_mapValue = DESC_.EncryptStaticData(value);
		}
		
		public int getMapValue() {
			return Tools.getDecryptNumIntDefaultMin(m_mapValue);			
		}	
}
