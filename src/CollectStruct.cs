public class CollectStruct {
	public void addBullet() {}
	public void addEnemyKill(EnemyTypeEnum enemyType, enGunInfoType gunType, EnumDeath deathType, float distance, bool isSnooper, bool isPiercing, bool isAim) {}
	public void addKillBody(int num) {}
	public void changeClip() {}
	public void setBomb(float distance) {}
	public void setEndofSecond() {}
	public void totalCal(int isWin) {}
}
