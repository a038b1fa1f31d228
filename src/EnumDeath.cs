using UnityEngine;

// 每种怪物死亡状态
public enum EnumDeath
{
	CastBlood,        //直接打死
	NormalDeath,      //爆掉
	KillHeadDeath,    //打死头
	BombDeath,         //通过自由炸弹打死
	DestoryDeath,		//怪物自杀型死亡
	BombEnemyDeath,		//怪物自杀炸(爆破怪)
	EnemyWithBombDeath,	//炸弹回击打死
	/// <summary>
	/// Number counts the death kinds; keep it last.
	/// </summary>
	Number,            //怪物死亡种类
}
