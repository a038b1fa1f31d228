/// <summary>
/// Stores one purchase item's values, encrypting each through DESC_.EncryptStaticData when it is
/// set. The price and the two amounts are parsed back to int through Tools helpers, while the name
/// and last price come back as strings from DESC_.DecryptStaticData without parsing. Only id is
/// kept in plain form.
/// </summary>
public class Iap {
		public  	int id;
		private  	string RMB ;
		private  	string valudData ;
		private  	string addData ;
		private  	string iapName ;
		private  	string lastRMB;
		
		public Iap() {
		}
		
		public void setRMB(string value){
			RMB = DESC_.EncryptStaticData(value);		
		}
		
		public int getRMB(){
			return  Tools.getDecryptNumIntDefaultMax(RMB);			
		}
		public void setValueData(string value){
			valudData = DESC_.EncryptStaticData(value);		
		}
		
		public int gatValueData(){
			return  Tools.getDecryptNumIntDefaultMin(valudData);			
			 
		}		
	
		public void setAddData(string value){
			addData = DESC_.EncryptStaticData(value);		
		}
		
		public int getAddData(){
			return  Tools.getDecryptNumIntDefaultMin(addData);			
		}
		public void setIapName(string value){
			iapName = DESC_.EncryptStaticData(value);		
		}
		
		public string getIapName(){
			 return DESC_.DecryptStaticData(iapName);			 
		}
		
		public void setLastRMB(string value){
			lastRMB = DESC_.EncryptStaticData(value);		
		}
		
		public string getLastRMB(){
			 return DESC_.DecryptStaticData(lastRMB);
		}
}
